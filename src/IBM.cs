/*
 * Keeps one large set of mutable string, float, double, bool and int members, and changes it
 * through thirty parameterless methods, Step1 to Step30, none of which returns a value. Each
 * method mixes arithmetic, string concatenation, string.Format, boolean flips and counting loops
 * over the shared members. Methods read members that other methods write, so results depend on
 * which methods ran before and in what order. For example, Step8 sets amount5 to 2296, and Step9
 * then sets Amount5 to 7996 and amount1 to 9358, so amount8 becomes 7996 - 9358 = -1362.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every member starts at its default value (null strings, zero numbers, false flags) until a
/// method or caller assigns it.
/// </summary>
internal class IBM
{
    public string text1;
	int count2;
	int count3;
	
    bool flag1;
    public float ratio1;
    public String text2;
    public String text3;
    public bool flag2;
    double amount1;
    double amount2;
    public int count1;

    /// <summary>
    /// Text4 reads and writes this field, and the methods use both names, so a write through either
    /// is seen by the other.
    /// </summary>
    string text4;

    public double amount3;
	
    double amount4;
    /// <summary>
    /// Amount5 reads and writes this field, so assigning Amount5 also changes amount5 and the
    /// reverse.
    /// </summary>
    double amount5;

    double amount6;
    bool flag3;
    double amount7;
    bool flag4;

    float ratio2;
    public string text5;
    public double amount8;

    bool flag5;
    int count4;
    int count5;

    public string text6;

    float ratio3;
    /// <summary>
    /// Flag6 reads and writes this field, so Flag6 and flag6 always hold the same value.
    /// </summary>
    bool flag6;
	
    public double amount9;
    public string text7;

    /// <summary>
    /// Count6 through Count32 are auto-properties with no checks; each starts at 0 and holds
    /// whatever value is assigned.
    /// </summary>
    public int Count6
    {
        get;
        set;
    }

    public string Text4
    {
        get
        {
            return text4;
        }
        set
        {
            text4 = value;
        }
    }

    public int Count7
    {
        get;
        set;
    }

    public int Count8
    {
        get;
        set;
    }

    public int Count9
    {
        get;
        set;
    }

    public int Count10
    {
        get;
        set;
    }

    public int Count11
    {
        get;
        set;
    }

    public bool Flag6
    {
        get
        {
            return flag6;
        }
        set
        {
            flag6 = value;
        }
    }

    public int Count12
    {
        get;
        set;
    }

    public int Count13
    {
        get;
        set;
    }

    public int Count14
    {
        get;
        set;
    }

    public int Count15
    {
        get;
        set;
    }

    public int Count16
    {
        get;
        set;
    }

    public int Count17
    {
        get;
        set;
    }

    public int Count18
    {
        get;
        set;
    }

    public int Count19
    {
        get;
        set;
    }

    public int Count20
    {
        get;
        set;
    }

    public double Amount5
    {
        get
        {
            return amount5;
        }
        set
        {
            amount5 = value;
        }
    }

    public int Count21
    {
        get;
        set;
    }

    public int Count22
    {
        get;
        set;
    }

    public int Count23
    {
        get;
        set;
    }

    public int Count24
    {
        get;
        set;
    }

    public int Count25
    {
        get;
        set;
    }

    public int Count26
    {
        get;
        set;
    }

    public int Count27
    {
        get;
        set;
    }

    public int Count28
    {
        get;
        set;
    }

    public int Count29
    {
        get;
        set;
    }

    public int Count30
    {
        get;
        set;
    }

    public int Count31
    {
        get;
        set;
    }

    public int Count32
    {
        get;
        set;
    }

    public void Step1()
    {
        // The net effect is flag4 = flag4 && !flag5: true and true gives false, and a false flag4
        // stays false.
        if (flag5 && flag4)
            flag4 = !flag4;
        amount2 = amount2 + amount5;
        Count6 = Count10 * Count12;
        Count13 = count2 - Count17;
        ratio3 = ratio2 + ratio3;
        text1 = text2;
        text4 = text2;
        // This value is replaced two lines later, so ratio2 leaves the method as 1550 and ratio3
        // as 8446.
        ratio2 = ratio3 - ratio1;
        ratio3 = 8446;
        ratio2 = 7534;
        ratio2 = 1550;
        // This replaces the copy of text2 assigned above; a null operand adds nothing, because
        // string concatenation treats null as empty.
        text4 = text7 + text6;
        amount7 = amount7 + amount1;
    }


    public void Step2()
    {
        // Text4 is the composite format and text2 fills {0}; a null format throws
        // ArgumentNullException, and unmatched braces throw FormatException.
        text1 = string.Format(Text4, text2);
        text7 = text6 + text7;
        // ratio3 is squared before the division. With ratio3 = 3 and ratio2 = 2, ratio1 becomes 9
        // / 2 = 4.5. A zero ratio2 gives infinity or NaN, because float division does not throw.
        ratio3 = ratio3 * ratio3;
        ratio1 = ratio3 / ratio2;
        // The net effect is flag2 = !flag2 && flag6: a true flag2 becomes false, and a false flag2
        // becomes true only when flag6 is true.
        if (flag6 || flag2)
            flag2 = !flag2;
        ratio1 = ratio1 * ratio3;
        ratio2 = ratio3 + ratio1;
        text2 = string.Format(text2, text4);
        Count9 = Count13;
        Count25 = Count13;
        ratio1 = ratio1 * ratio1;
    }



    public void Step3()
    {
        Count9 = Count7 + Count28;
        amount6 = amount9 + amount7;
        ratio2 = ratio1;
        ratio2 = ratio1;
        // text1, text2 and text4 all end up holding text6.
        text1 = text6;
        text2 = text6;
        text4 = text1;
        text4 = text1;
        ratio1 = ratio1 - ratio3;
        if (flag2)
            flag5 = !flag5;
        Count25 = Count26 - Count15;
        Count6 = Count11 - count1;
        // Integer division truncates toward zero: 7 / 2 gives 3 and -7 / 2 gives -3.
        Count10 = Count12 / Count10;
    }



    public void Step4()
    {
        count2 = 59484;
        count2 = 3300;
        Count23 = 73022;
        text7 = text2;
        text3 = text2;
        ratio3 = 575;
        ratio2 = 8630;
        ratio3 = 556;
        amount2 = amount5;
        Amount5 = amount5;
        ratio1 = ratio3 * ratio1;
        // The net effect is flag4 = !flag4 && flag6, but the assignment from flag5 below replaces
        // it.
        if (flag6 || flag4)
            flag4 = !flag4;
        // Flag6 shares storage with flag6, so this writes !flag2 into the flag that is being
        // tested.
        if (flag6)
            Flag6 = !flag2;
        flag4 = flag5 || flag5;
        ratio3 = ratio2;
        ratio2 = ratio2;
        amount6 = amount2 / amount3;
    }



    public void Step5()
    {
        // This is 1 for a finite nonzero ratio3 and NaN for zero or infinity, and it is
        // overwritten with ratio3 next.
        ratio2 = ratio3 / ratio3;
        amount9 = amount8 - amount5;
        ratio2 = ratio3;
        ratio2 = ratio3;
        flag3 = flag3 || flag3;
        ratio1 = ratio3 - ratio1;
        // The net effect is flag3 = flag3 && !flag2.
        if (flag3 && flag2)
            flag3 = !flag3;
        amount4 = amount8;
        amount9 = amount8;
        ratio3 = ratio2 - ratio1;
        text1 = text1;
        text3 = text1;
        Count26 = Count18 / Count14;
    }



    public void Step6()
    {
        ratio1 = ratio3 / ratio1;
        Flag6 = Flag6 || flag5;
        amount4 = amount5 * amount1;
        amount4 = 1822;
        amount8 = 536;
        amount9 = 5718;
        text2 = text7;
        text4 = text7;
        // amount8 and amount4 were just fixed, so Amount5 is 536 * 1822 = 976592, and amount3 and
        // amount4 then copy it.
        Amount5 = amount8 * amount4;
        ratio2 = ratio3 + ratio3;
        Count27 = 79254;
        Count16 = 8909;
        Count15 = 83456;
        amount3 = Amount5;
        amount4 = Amount5;
        // Text4 and text4 both hold text7 here, so the string formats itself: "a{0}b" yields
        // "aa{0}bb".
        text4 = string.Format(Text4, text4);
    }



    public void Step7()
    {
        ratio1 = ratio3;
        ratio2 = ratio3;
        text3 = string.Format(text5, text3);
        ratio2 = ratio2;
        ratio3 = ratio2;
        Count14 = Count31 - Count22;
        amount6 = amount6 / amount7;
        // Both flips read the same flag6 storage. If flag6 and flag2 are both true, flag4 flips
        // twice and keeps its value, so it changes only when flag6 is true and flag2 is false.
        if (flag6 && flag6)
            flag4 = !flag4;
        if (flag2 && Flag6)
            flag4 = !flag4;
        amount7 = amount6 * amount1;
        // Flag6 always ends false: a true value is flipped and a false value is left as it is.
        if (Flag6 || Flag6)
            Flag6 = !Flag6;
        text2 = string.Format(text4, text3);
    }



    public void Step8()
    {
        text2 = text5 + text1;
        flag3 = flag6 || flag1;
        Count31 = count1;
        count5 = count1;
        ratio3 = ratio1 / ratio3;
        // Text4 is assigned three times, and only the last result stays: text2 + text3, where
        // text2 was just rebuilt from text5 + text1.
        Text4 = string.Format(text3, text4);
        flag5 = flag1 && flag1;
        Text4 = text7 + text2;
        Text4 = text2 + text3;
        Count12 = Count17;
        Count6 = Count17;
        amount1 = 2901;
        amount5 = 2296;
        amount8 = 4341;
    }



    public void Step9()
    {
        Text4 = text2;
        text7 = text2;
        text4 = text2 + text2;
        amount1 = 4829;
        amount1 = 9358;
        Amount5 = 7996;
        // Amount5 shares storage with amount5, so this is 7996 - 9358 = -1362.
        amount8 = amount5 - amount1;
        Count28 = Count19 - count4;
        Count8 = Count17 / Count27;
        // Count27 is not changed inside the loop. Starting with Count18 = 0 and Count27 = 3,
        // Count24 gains 1 + 2 + 3 = 6 and Count18 ends at 3. A zero or negative Count27 runs no
        // iterations.
        for (int a = 0; a < Count27; a++)
        {
            Count18++;
            Count24 += Count18;
        }
        text3 = text5 + text5;
        // This uses Count24 after the loop has added to it.
        Count19 = Count13 - Count24;
        Text4 = text7;
        Text4 = text7;
    }



    public void Step10()
    {
        Count12 = Count16 / Count13;
        Flag6 = flag4 || Flag6;
        Count14 = Count20 - Count16;
        amount7 = amount5;
        amount3 = amount5;
        text5 = text5;
        text3 = text5;
        // text3 was just set to text5, so text4 is used as the format with the old text5 as {0}.
        // That result then becomes the format for text6 below.
        text5 = string.Format(text4, text3);
        if (flag5 && flag2)
            Flag6 = !Flag6;
        text4 = string.Format(text5, text6);
        Count16 = Count20 - Count32;
        flag4 = flag4 || flag2;
    }



    public void Step11()
    {
        Amount5 = 4871;
        amount9 = 3174;
        amount4 = 2409;
        Count32 = 91068;
        Count20 = 3651;
        count5 = 41402;
        // When flag5 is set, flag3 becomes the opposite of Flag6.
        if (flag5)
            flag3 = !Flag6;
        amount8 = 3752;
        amount4 = 4819;
        amount8 = 1135;
        ratio2 = 3123;
        ratio1 = 7088;
        ratio2 = 4793;
        Amount5 = 4540;
        amount7 = 954;
        amount9 = 6685;
        amount2 = amount1 / amount3;
        amount4 = amount3 * amount8;
        // The net effect is flag1 = !flag1 && flag3.
        if (flag3 || flag1)
            flag1 = !flag1;
        // This replaces the quotient above, giving 1135 + 954 = 2089.
        amount2 = amount8 + amount7;
    }



    public void Step12()
    {
        Count12 = Count19 * Count21;
        Amount5 = Amount5 + amount4;
        ratio2 = ratio2 / ratio3;
        flag3 = flag4 || flag5;
        // This uses Amount5 after it was increased by the old amount4.
        amount4 = amount7 - Amount5;
        // This is 0 for any finite ratio2, and NaN for an infinite or NaN ratio2.
        ratio1 = ratio2 - ratio2;
        amount5 = amount7 / amount1;
        amount3 = amount3 + amount8;
        ratio3 = 2762;
        ratio3 = 7988;
        ratio3 = 268;
        // This reads the flag3 that was just recomputed from flag4 and flag5.
        flag2 = Flag6 || flag3;
    }



    public void Step13()
    {
        text3 = text6 + text4;
        amount4 = amount6 * Amount5;
        text2 = text2;
        text5 = text2;
        if (Flag6)
            flag1 = !flag4;
        text4 = text6 + text2;
        amount7 = amount6 + amount7;
        amount1 = amount4 + amount4;
        // flag4 is read before it is cleared below, and the flip that follows always leaves flag4
        // false.
        flag6 = flag4 && flag6;
        if (flag4 || flag4)
            flag4 = !flag4;
        ratio1 = ratio2 - ratio2;
    }



    public void Step14()
    {
        // Flag6 and flag6 share storage, so this ORs flag2 into flag6.
        Flag6 = flag2 || flag6;
        ratio3 = ratio2 * ratio1;
        ratio1 = ratio1;
        ratio1 = ratio1;
        ratio3 = ratio2 + ratio2;
        if (flag6)
            flag3 = !flag6;
        // This gives 1 for a finite nonzero amount1, and NaN for zero, infinity or NaN.
        amount5 = amount1 / amount1;
        text6 = text4;
        text4 = text4;
        if (flag4 || flag4)
            flag4 = !flag4;
        count1 = Count22 / count3;
        ratio3 = ratio1 * ratio1;
    }



    public void Step15()
    {
        Count29 = Count32 + Count32;
        ratio3 = ratio2 / ratio3;
        Amount5 = 6860;
        amount4 = 4749;
        amount5 = 8192;
        // Both operands read the same field, so flag5 becomes flag6.
        flag5 = Flag6 && flag6;
        Count25 = count2 - Count18;
        ratio3 = ratio1 * ratio1;
        text2 = string.Format(text7, text6);
        Count30 = Count18 / count3;
        amount9 = amount6 / amount7;
        text3 = text4 + text3;
    }



    public void Step16()
    {
        Count16 = Count7 + Count17;
        text7 = string.Format(Text4, text2);
        amount6 = amount1 - amount9;
        amount5 = amount7 * amount2;
        Count28 = count2 * count1;
        // This divides by amount2 before amount2 is overwritten with the quotient.
        amount2 = amount4 / amount2;
        amount6 = amount8 + amount5;
        ratio1 = 3596;
        ratio2 = 6092;
        ratio3 = 8665;
        text7 = Text4 + text1;
        ratio1 = 5908;
        ratio3 = 9678;
        ratio3 = 501;
    }



    public void Step17()
    {
        // The net effect is flag4 = !flag4 && flag3.
        if (flag3 || flag4)
            flag4 = !flag4;
        text6 = text7 + text5;
        Count12 = Count28 + Count29;
        // Starting with Count20 = 10 and Count19 = 2, Count8 gains 11 + 12 = 23.
        for (int a = 0; a < Count19; a++)
        {
            Count20++;
            Count8 += Count20;
        }
        text3 = text6;
        text6 = text6;
        ratio1 = ratio2 + ratio2;
        ratio2 = ratio3 + ratio1;
        ratio2 = ratio1;
        ratio1 = ratio1;
        Count26 = Count15 / count4;
        text3 = text4;
        text5 = text4;
    }



    public void Step18()
    {
        Text4 = Text4 + text6;
        // Flag6 becomes flag4 && flag6, and flag6 is then reassigned from flag1 || Flag6, so the
        // second line sees the first line's result.
        Flag6 = flag4 && Flag6;
        ratio3 = ratio2 - ratio1;
        flag6 = flag1 || Flag6;
        ratio2 = ratio1 / ratio3;
        flag3 = flag3 && flag4;
        amount4 = 2313;
        amount4 = 5028;
        amount5 = 7796;
        Amount5 = amount9 * amount4;
        Count6 = Count8;
        Count18 = Count8;
        amount6 = amount1 - amount4;
    }



    public void Step19()
    {
        text2 = text3;
        text4 = text3;
        Count32 = Count17 - Count28;
        Count32 = Count7 * Count29;
        ratio3 = 1971;
        ratio3 = 551;
        ratio3 = 2114;
        // This reads Count29 before the loop adds to it.
        Count10 = count2 * Count29;
        count3 = 57854;
        Count19 = 10554;
        count1 = 42595;
        for (int a = 0; a < Count16; a++)
        {
            Count18++;
            Count29 += Count18;
        }
        ratio1 = ratio3 * ratio2;
        Flag6 = flag4 && flag5;
        ratio1 = ratio2;
        ratio1 = ratio2;
    }



    public void Step20()
    {
        // This reads Count22 before the loop adds to it. The count5 value built in the loop is
        // later replaced by Count19 * Count17.
        count3 = Count22 * Count19;
        for (int a = 0; a < Count11; a++)
        {
            count5++;
            Count22 += count5;
        }
        amount4 = amount9;
        amount3 = amount9;
        amount9 = amount2;
        amount5 = amount2;
        // amount3 holds the old amount9 and Amount5 holds the old amount2, so amount9 = 10 and
        // amount2 = 4 give 2.5.
        amount2 = amount3 / Amount5;
        text5 = text7;
        text5 = text7;
        amount8 = amount4 - amount8;
        if (flag1)
            flag5 = !flag3;
        count5 = Count19 * Count17;
        // The net effect is flag3 = !flag3 && flag1.
        if (flag1 || flag3)
            flag3 = !flag3;
    }



    public void Step21()
    {
        if (flag6)
            Flag6 = !flag6;
        if (flag3 && flag6)
            flag1 = !flag1;
        ratio2 = ratio2 + ratio3;
        Count32 = Count14 + Count29;
        // flag1 ends false: a true flag1 is flipped, and a false one is left.
        if (flag1 || flag1)
            flag1 = !flag1;
        amount6 = 6897;
        amount7 = 7914;
        amount7 = 4243;
        Count17 = Count27 + count5;
        Count25 = Count32 + Count25;
        if (flag1 || Flag6)
            Flag6 = !Flag6;
        ratio3 = ratio1 - ratio1;
    }



    public void Step22()
    {
        if (Flag6)
            flag6 = !flag4;
        ratio3 = ratio1 + ratio3;
        Amount5 = amount6 * amount7;
        ratio1 = ratio2 - ratio1;
        ratio2 = ratio2 * ratio1;
        // This reads Count14 before it is set to 4710.
        Count10 = Count14 - count5;
        amount8 = amount1 + amount4;
        ratio1 = ratio2 - ratio3;
        Count14 = 4710;
        Count29 = 20689;
        Count7 = 15553;
        for (int a = 0; a < Count21; a++)
        {
            Count9++;
            Count6 += Count9;
        }
    }



    public void Step23()
    {
        if (Flag6 && flag2)
            flag3 = !flag3;
        // The text is formatted twice, so braces in text5 act as placeholders in the second pass.
        // With text7 "{0}!", text5 "x{0}" and Text4 "y", the result is "xy!".
        text3 = string.Format(text7, text5);
        text3 = string.Format(text3, Text4);
        flag5 = flag1 || flag3;
        ratio2 = 8869;
        ratio3 = 6762;
        ratio2 = 6663;
        // This replaces the flag5 value computed a few lines above.
        flag5 = flag6 && flag3;
        ratio1 = 6488;
        ratio2 = 5387;
        ratio2 = 7297;
        if (flag4)
            Flag6 = !flag4;
        Count20 = Count27 * Count18;
        for (int a = 0; a < Count17; a++)
        {
            count2++;
            Count16 += count2;
        }
    }



    public void Step24()
    {
        Count21 = Count11 * Count21;
        amount1 = amount4 * amount8;
        Count15 = count4 + Count23;
        if (flag6)
            flag3 = !flag2;
        // flag6 and flag4 both become flag1, and flag1 is then set to their OR, which keeps its
        // value.
        flag6 = flag1 || flag1;
        Count21 = Count8;
        Count30 = Count8;
        flag4 = flag6 || flag6;
        count1 = Count6;
        Count6 = Count6;
        ratio1 = ratio2 * ratio2;
        flag1 = flag6 || flag4;
    }



    public void Step25()
    {
        Text4 = Text4 + text7;
        Flag6 = flag3 || flag1;
        Count19 = 77865;
        Count7 = 79996;
        Count8 = 80054;
        amount4 = 6764;
        Amount5 = 6393;
        amount5 = 960;
        Count23 = Count23;
        count3 = Count23;
        // flag6 was just set to flag3 || flag1, so flag1 becomes flag3 || flag1.
        flag1 = flag3 || flag6;
        Count28 = Count10;
        Count29 = Count10;
        text7 = text3;
        text7 = text3;
        for (int a = 0; a < Count25; a++)
        {
            Count9++;
            Count20 += Count9;
        }
        ratio1 = ratio3 - ratio1;
    }



    public void Step26()
    {
        ratio2 = ratio3 * ratio3;
        Amount5 = amount3;
        amount6 = amount3;
        if (flag3 || Flag6)
            Flag6 = !Flag6;
        if (flag1 && flag6)
            flag4 = !flag4;
        Amount5 = 1809;
        amount4 = 9396;
        amount8 = 2302;
        Count13 = 5854;
        count2 = 49776;
        Count10 = 26640;
        text2 = string.Format(text5, text3);
        amount4 = 8754;
        Amount5 = 3136;
        amount9 = 4023;
        for (int a = 0; a < Count9; a++)
        {
            Count14++;
            Count8 += Count14;
        }
        text5 = string.Format(text6, Text4);
    }



    public void Step27()
    {
        count2 = Count30;
        Count26 = Count30;
        ratio3 = ratio1 + ratio1;
        ratio1 = ratio2 * ratio1;
        // count2 starts at Count30, so with n = 3 Count22 gains 4 + 5 + 6 = 15, which is n*n +
        // n(n+1)/2.
        for (int a = 0; a < Count26; a++)
        {
            count2++;
            Count22 += count2;
        }
        ratio3 = 9560;
        ratio1 = 2562;
        ratio2 = 1600;
        if (flag3 || flag1)
            flag1 = !flag1;
        amount3 = amount3;
        Amount5 = amount3;
        text1 = string.Format(text2, Text4);
        // Integer division truncates toward zero.
        Count29 = Count27 / count5;
        if (flag5 || flag1)
            flag1 = !flag1;
    }



    public void Step28()
    {
        Text4 = string.Format(text3, text4);
        Count20 = 66140;
        Count9 = 699;
        count5 = 44735;
        ratio2 = ratio3 + ratio1;
        // ratio3 is updated in place through add, divide and subtract, and each step uses the
        // ratio2 computed just before.
        ratio3 = ratio3 + ratio2;
        ratio3 = ratio3 / ratio2;
        ratio3 = ratio3 - ratio2;
        text6 = text2 + text5;
        flag6 = flag5 || flag1;
        amount5 = amount2 + Amount5;
        Count18 = Count22 + Count12;


    }



    public void Step29()
    {
        text1 = string.Format(text5, text2);
        if (flag3)
            flag2 = !flag3;
        amount5 = amount5 + amount9;
        amount8 = 6538;
        amount6 = 3396;
        amount8 = 2756;
        if (flag2)
            flag2 = !flag6;
        Count15 = Count22 + Count7;
        // Count15 is fixed before the loop and is not changed inside it.
        for (int a = 0; a < Count15; a++)
        {
            Count6++;
            Count31 += Count6;
        }
        // This replaces both conditional flips of flag2 above.
        flag2 = flag5 || flag1;
        amount2 = 3925;
        amount8 = 6541;
        amount5 = 5268;
        text2 = text2;
        text7 = text2;
    }



    public void Step30()
    {
        Count18 = count4 - count3;
        ratio2 = ratio1 - ratio2;
        if (flag1)
            flag4 = !flag6;
        if (flag2 && flag2)
            flag5 = !flag5;
        amount6 = amount9 / amount8;
        if (flag4)
            flag2 = !flag2;
        flag6 = Flag6 || flag6;
        ratio2 = ratio3;
        ratio2 = ratio3;
        amount6 = amount9 * amount3;
        // This is 1 for a finite nonzero ratio1 and NaN otherwise, and it replaces the earlier
        // ratio2 values.
        ratio2 = ratio1 / ratio1;
    }
}
