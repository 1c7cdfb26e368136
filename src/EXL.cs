/// <summary>
/// Holds a large set of mutable int, float, double, bool and string fields and properties that
/// thirty parameterless void Step methods read and overwrite in place; no method takes arguments or
/// returns a value, so every result is left in the shared state. Many steps read fields that other
/// steps write, so the values a step produces depend on which steps ran before it and in what
/// order. Integer divisions throw DivideByZeroException on a zero divisor, while float and double
/// divisions give infinity or NaN instead. Each string.Format call treats one of the two string
/// fields as the format, so braces inside that text decide whether formatting succeeds.
/// </summary>
class EXL {
    private bool flagA;
    public int counterA;
    public float valueA;
    private float valueB;
    private int counterB;
    public float valueC;
    public int counterC;
    public bool flagB;
    public float valueD;
    private string textA;
    public float valueE;
    private bool flagC;
    private bool flagD;
    private bool flagE;
    private int counterD;
    public double amountA;
    public float valueF;
    public string textB;
    private float valueG;
    private float valueH;
    private double amountB;
    public bool flagF;
    public int counterE;
    public double amountC;
    private float valueI;
    public double amountD;
    private int counterF;
    private double amountE;
    public double amountF;

    public int counterG;

    public int CountA { get; set; }

    public int CountB { get; set; }

    public int CountC { get; set; }

    public int CountD { get; set; }

    public int CountE { get; set; }

    public int CountF { get; set; }

    public int CountG { get; set; }

    public int CountH { get; set; }

    /// <summary>
    /// ValueA reads and writes the valueA field directly, so the property and the field always hold
    /// the same value; Step14 and Step15 combine the two and so work on a single number.
    /// </summary>
    public float ValueA
    {
        get { return valueA; }
        set { valueA = value; }
    }

    public int CountI { get; set; }

    public int CountJ { get; set; }

    public int CountK { get; set; }

    public int CountL { get; set; }

    public int CountM { get; set; }

    public int CountN { get; set; }

    public int CountO { get; set; }

    public int CountP { get; set; }

    /// <summary>
    /// CountQ is backed by counterC, so Step22 and Step25 writing counterC change what Step4 later
    /// reads through CountQ.
    /// </summary>
    public int CountQ
    {
        get { return counterC; }
        set { counterC = value; }
    }

    public int CountR { get; set; }

    public int CountS { get; set; }

    public int CountT { get; set; }

    public int CountU { get; set; }

    public int CountV { get; set; }

    public int CountW { get; set; }

    public int CountX { get; set; }

    public int CountY { get; set; }

    public int CountZ { get; set; }

    public int CountAa { get; set; }

    public int CountAb { get; set; }

    public int CountAc { get; set; }

    public void Step1() {
        amountD = amountD + amountA;
        amountB = amountF;
        amountD = amountF;
        // The string serves as both the format and argument 0; for example "{0}!" becomes "{0}!!",
        // and a null format throws ArgumentNullException.
        textA = string.Format(textA, textA);
        textB = string.Format(textA, textB);
        valueD = valueE - valueF;
        textB = textA;
        textA = textA;
        valueF = valueD * valueG;
        textA = string.Format(textB,
            textB);
        valueD = valueA;
        valueD = valueA;
        // amountB was set to amountF a few lines earlier, so amountC ends up as amountF + amountE.
        amountC =
            amountB + amountE;
    }

    public void Step2() {
        valueH = valueE * valueA;
        // flagE is toggled before flagD is recomputed from it, so the order matters; with flagD
        // true, flagE false and flagF true, flagE becomes true and flagD stays true.
        if (flagD) {
            flagE = !flagE;
        }

        textB = string.Format(textB,
            textB);
        flagD = flagE && flagF;
        // The bound is read once, before the body raises counterF, so the loop runs counterF
        // times.
        for (int i = 0, n = counterF; i < n; i++) {
            counterF++;
            CountC += counterF;
        }

        CountN = CountL;
        CountN = CountL;
        CountAa = CountM;
        CountE = CountM;
        textA = textB;
        textA = textB;
        // This writes through the property, so valueA takes the product.
        ValueA = valueG * valueI;
        amountB = amountB * amountC;
    }

    public void Step3() {
        // If valueC is zero, float division gives infinity or NaN and does not throw.
        valueB = valueF / valueC;
        // This is zero for finite amountD and NaN when amountD is infinite or NaN.
        amountF = amountD - amountD;
        textA = textB + textA;
        // Integer division truncates toward zero (7 / 2 = 3, -7 / 2 = -3) and throws when CountL
        // is 0. The result sets how many times Step2's loop runs.
        counterF = CountP / CountL;
        valueG =
            valueC * valueI;
        textB = textA + textA;
        textA = textA;
        textA = textA;
        valueE = valueF / valueE;
        CountN =
            CountAa + counterG;
        // When flagF is false, flagB keeps its earlier value.
        if (flagF) {
            flagB = !flagE;
        }
    }

    public void Step4() {
        textB = string.Format(textB,
            textB);
        CountH =
            counterB - CountP;
        flagD = flagC || flagF;
        // CountQ reads counterC, so this is CountZ + counterC.
        CountP = CountZ + CountQ;
        // This gives 1 for a nonzero finite valueF and NaN for zero or infinity.
        valueE = valueF / valueF;
        amountF = amountB + amountF;
        // The body does not change CountN, so the loop runs CountN times, and not at all if CountN
        // is zero or negative. Starting with counterE = 0 and CountN = 3, counterE ends at 3 and
        // CountI grows by 1 + 2 + 3 = 6.
        for (int i = 0; i < CountN; i++) {
            counterE++;
            CountI += counterE;
        }

        valueB = valueB / valueF;
        textA = string.Format(textB,
            textA);
        amountA = amountE - amountA;
    }

    public void Step5() {
        // The condition is just flagA, and a true flagA is toggled, so flagA is false after this
        // block.
        if (flagA || flagA) {
            flagA = !flagA;
        }

        amountA = amountB * amountF;
        textA = string.Format(textB,
            textB);
        valueB = valueA;
        valueE = valueA;
        if (flagB) {
            flagE = !flagE;
        }

        counterF = CountP * CountT;
        valueG =
            valueC - valueG;
        amountE =
            amountC + amountD;
        // CountY is not changed in the body; CountK gains the running values of CountR, which go
        // up by one on each pass.
        for (int i = 0; i < CountY; i++) {
            CountR++;
            CountK += CountR;
        }

        CountF = CountM + CountU;
    }

    public void Step6() {
        CountC =
            CountE * CountV;
        valueD = valueD - valueG;
        textA = textB;
        textA = textB;
        // CountT gets a nonzero constant here before the division below, so that division cannot
        // throw; for example, CountL = 200000 gives CountK = 2.
        CountT = 83725;
        CountX = 49550;
        CountN = 86011;
        counterA =
            CountG + CountH;
        CountW =
            CountA + CountM;
        flagB = flagC && flagE;
        valueF = valueI;
        valueD = valueI;
        amountA = amountE;
        amountB = amountE;
        CountK =
            CountL / CountT;
    }

    public void Step7() {
        textB = string.Format(textA,
            textA);
        CountI =
            counterC * counterG;
        CountE =
            CountL * CountG;
        // This throws when CountF is 0.
        CountS = CountN / CountF;
        if (flagB || flagB) {
            flagB = !flagB;
        }

        textA = textA;
        textB = textA;
        // This is 1 for a nonzero finite valueD and NaN otherwise.
        valueH =
            valueD / valueD;
        flagE =
            flagD || flagD;
        flagC =
            flagA && flagD;
        textB = textA + textA;
    }

    public void Step8() {
        // CountZ bounds the loop and is not changed in the body; CountP builds up the successive
        // CountK values.
        for (int i = 0; i < CountZ; i++) {
            CountK++;
            CountP += CountK;
        }

        textB = string.Format(textB,
            textB);
        amountE = amountA / amountD;
        CountN = 79046;
        CountAa = 64767;
        CountH = 14637;
        flagF = flagC && flagE;
        textB = textB + textA;
        amountC =
            amountE * amountF;
        flagD =
            flagE && flagB;
        textB = string.Format(textA,
            textA);
        textB = string.Format(textA,
            textA);
    }

    public void Step9() {
        if (flagA && flagF) {
            flagC = !flagC;
        }

        textA = textA + textA;
        textB = string.Format(textB,
            textB);
        valueF = valueA / valueA;
        counterE = 20173;
        counterF = 26646;
        CountH = 24345;
        amountE =
            amountE + amountD;
        amountF = 2932d;
        amountE = 8960d;
        amountD = 6546d;
        textA = string.Format(textA,
            textB);
        textA = textB;
        textA = textB;
        textB = textB;
        textA = textB;
    }

    public void Step10() {
        amountB = 4536d;
        amountB = 1958d;
        amountB = 8978d;
        // These flags form a chain in which each line reads values set just above it. Because
        // flagA is reset to flagB || flagE, the later flagB && flagA equals flagB, so flagB comes
        // out unchanged.
        flagA = flagE || flagD;
        textB = textA;
        textB = textA;
        textB = textA;
        textB = textA;
        textA = textB;
        textB = textB;
        amountE =
            amountC - amountA;
        flagD = flagB && flagA;
        flagA =
            flagB || flagE;
        flagB = flagB && flagA;
        // A true flagE is toggled, so flagE is false after this block.
        if (flagE) {
            flagE = !flagE;
        }
    }

    public void Step11() {
        // This throws when CountH is 0; Step8, Step9 and Step27 can change CountH.
        CountAb =
            CountAb / CountH;
        CountI =
            CountA / CountW;
        textA = textA + textA;
        // When flagB is true, flagF is set to false.
        if (flagB) {
            flagF = !flagB;
        }

        amountD =
            amountD * amountC;
        valueB = valueC + valueC;
        textB = textB;
        textB = textB;
        CountI = CountN;
        counterG = CountN;
        valueE = ValueA / valueH;
        CountT = CountAa;
        CountX = CountAa;
    }

    public void Step12() {
        // The second toggle tests flagA after the first one has changed it. With flagA true and
        // flagB and flagE false, the first block sets flagA to false and the second block leaves
        // it false.
        if (flagE || flagA) {
            flagA = !flagA;
        }

        flagE =
            flagE || flagF;
        textA = textA;
        textA = textA;
        if (flagB || flagA) {
            flagA = !flagA;
        }

        valueA =
            ValueA / valueD;
        textB = textB;
        textA = textB;
        if (flagF && flagB) {
            flagF = !flagF;
        }

        amountF = 5015d;
        amountA = 4042d;
        amountA = 5506d;
        // This gives 1 for a nonzero finite amountD and NaN otherwise.
        amountF = amountD / amountD;
        valueI = valueE;
        valueC = valueE;
    }

    public void Step13() {
        amountD =
            amountE * amountD;
        CountD =
            CountS + CountG;
        if (flagD || flagB) {
            flagB = !flagB;
        }

        ValueA = valueB / valueA;
        valueA = valueF;
        valueB = valueF;
        valueC = valueF / valueD;
        // This uses the valueC computed on the line just above.
        valueG = valueH / valueC;
        amountA = amountB + amountE;
        textA = string.Format(textA,
            textB);
        valueB = 181f;
        valueI = 8496f;
        valueC = 4374f;
    }

    public void Step14() {
        valueB = valueB / valueI;
        amountD = amountE - amountC;
        CountF = CountW;
        CountQ = CountW;
        amountA =
            amountF * amountF;
        amountB = amountF;
        amountB = amountF;
        // CountL is then derived from this new counterA and not from its earlier value.
        counterA =
            CountAc - CountJ;
        CountL =
            counterC - counterA;
        // ValueA reads valueA, so this is the square of valueA.
        valueD = valueA * ValueA;
        amountE =
            amountE * amountD;
        flagE = flagE && flagF;
    }

    public void Step15() {
        amountB =
            amountC * amountB;
        valueG = valueB + ValueA;
        textB = string.Format(textA,
            textA);
        // This gives zero for a finite amountA and NaN otherwise.
        amountF = amountA - amountA;
        flagE = flagD && flagE;
        textB = string.Format(textB,
            textA);
        // Both operands are the same field, so the result is 1 or NaN.
        valueA = valueA / ValueA;
        if (flagD || flagC) {
            flagC = !flagC;
        }

        if (flagB || flagA) {
            flagA = !flagA;
        }

        textB = textA;
        textB = textA;
    }

    public void Step16() {
        amountD = 3759d;
        amountF = 8109d;
        amountA = 678d;
        if (flagB) {
            flagF = !flagF;
        }

        flagE = flagD || flagF;
        // This is the same as flagB = flagA.
        flagB = flagA || flagA;
        valueH = valueG + valueI;
        flagE =
            flagE && flagB;
        valueE = 9204f;
        valueF = 9719f;
        valueE = 701f;
        CountI = 4697;
        CountY = 51836;
        CountZ = 54507;
        // flagE has just been combined with the new flagB, so flagF relies on flags set earlier in
        // this method.
        flagF = flagE && flagA;
        valueF = valueF - valueI;
    }

    public void Step17() {
        if (flagC) {
            flagB = !flagE;
        }

        valueF = valueF * valueG;
        CountAc = 702;
        CountV = 52242;
        counterD = 90836;
        textA = textB;
        textB = textB;
        // Integer addition wraps on overflow when run in an unchecked context.
        CountS =
            CountX + CountC;
        if (flagD || flagC) {
            flagC = !flagC;
        }

        CountY =
            CountL * counterG;
        textA = textB;
        textB = textB;
        amountE = 7814d;
        amountE = 4374d;
        amountD = 4040d;
        valueC = valueG * ValueA;
    }

    public void Step18() {
        counterG =
            CountE * CountZ;
        valueC = valueE;
        valueG = valueE;
        textA = textB;
        textB = textB;
        valueH = valueD;
        valueI = valueD;
        // counterB and CountZ both take CountV; Step4 later reads counterB when it computes
        // CountH.
        counterB = CountV;
        CountZ = CountV;
        textB = textA + textB;
        amountF = amountD + amountB;
        valueE = ValueA;
        valueF = ValueA;
        amountC =
            amountB + amountD;
        valueE = 5884f;
        valueB = 7756f;
        valueC = 1371f;
    }

    public void Step19() {
        valueA = valueF - valueE;
        textB = textA;
        textA = textA;
        amountF = 1807d;
        amountA = 7450d;
        amountA = 1609d;
        amountB = amountD;
        amountD = amountD;
        counterG = CountC;
        CountAb = CountC;
        CountAc = counterF;
        CountP = counterF;
        valueE = 6969f;
        valueD = 4567f;
        valueG = 6817f;
        CountK = CountY;
        CountF = CountY;
        textB = textB;
        textB = textB;
        // valueA was set two blocks above, so this doubles it; for example, valueF = 5 and valueE
        // = 2 give 3 and then 6.
        ValueA = valueA + ValueA;
    }

    public void Step20() {
        amountF = 805d;
        amountD = 4170d;
        amountB = 3031d;
        flagA = flagD && flagF;
        if (flagE && flagD) {
            flagC = !flagC;
        }

        valueA =
            valueE / valueC;
        textB = string.Format(textA,
            textB);
        CountO = 24836;
        CountW = 43834;
        CountY = 18556;
        // flagA is computed above from the old flagD, and then flagD may be toggled, so flagB
        // below sees the new flagD.
        if (flagA || flagD) {
            flagD = !flagD;
        }

        textA = textA;
        textB = textA;
        // amountD was set to a nonzero constant at the start of this method, so this division is
        // finite whenever amountE is finite.
        amountE =
            amountE / amountD;
        flagB = flagD || flagD;
    }

    public void Step21() {
        // This throws when CountAb is 0.
        CountB = counterE / CountAb;
        valueI = valueD / valueE;
        if (flagB && flagA) {
            flagF = !flagF;
        }

        textA = string.Format(textA,
            textB);
        textB = string.Format(textA,
            textB);
        // CountD is not changed in the body; counterA goes up by one each pass and CountE adds up
        // its values.
        for (int i = 0; i < CountD; i++) {
            counterA++;
            CountE += counterA;
        }

        if (flagA || flagE) {
            flagE = !flagE;
        }

        textB = string.Format(textB,
            textA);
        amountC =
            amountE - amountD;
        amountA = 260d;
        amountA = 691d;
        amountF = 1912d;
    }

    public void Step22() {
        CountL = CountZ;
        CountD = CountZ;
        valueE = valueE * valueH;
        textB = textA;
        textB = textA;
        ValueA = valueC / valueI;
        textB = textB + textA;
        // Setting counterC also changes CountQ, which is its property view.
        counterC = CountB;
        counterE = CountB;
        if (flagF) {
            flagD = !flagF;
        }

        textB = textA + textB;
        // CountAb bounds the loop; the body changes only CountR and CountV.
        for (int i = 0; i < CountAb; i++) {
            CountR++;
            CountV += CountR;
        }

        amountC =
            amountB - amountC;
    }

    public void Step23() {
        valueE = valueD - valueA;
        valueA = ValueA * valueF;
        amountD = amountE * amountD;
        valueH = valueE - valueA;
        valueH = valueB + valueA;
        textA = string.Format(textB,
            textB);
        textB = textB;
        textA = textB;
        valueD = valueG;
        valueG = valueG;
        valueF = valueF * ValueA;
        // valueF was just multiplied by ValueA, which is the same as valueA.
        valueG = valueF / valueG;
    }

    public void Step24() {
        valueI = valueE / valueH;
        valueF = valueB - valueI;
        textB = textA + textB;
        valueF = valueF - valueE;
        amountD = 5132d;
        amountE = 706d;
        amountD = 6206d;
        // This is 1 for any nonzero CountW and throws when CountW is 0.
        CountM =
            CountW /
            CountW;
        if (flagB && flagF) {
            flagE = !flagE;
        }

        amountE = amountF - amountE;
        amountF =
            amountA + amountC;
        flagC =
            flagA && flagC;
    }

    public void Step25() {
        ValueA = 8985f;
        valueG = 5778f;
        valueI = 4108f;
        // valueB is not set in this method, so the result depends on the last step that wrote it.
        valueD = valueF / valueB;
        CountX = 56298;
        counterC = 36092;
        CountAc = 16966;
        textA = textA;
        textA = textA;
        amountB = amountD;
        amountD = amountD;
        amountB = 6370d;
        amountD = 4720d;
        amountC = 221d;
        valueA = 8880f;
        valueC = 5855f;
        valueI = 5551f;
        flagB =
            flagD && flagF;
        textA = textA + textB;
        if (flagF) {
            flagA = !flagC;
        }
    }

    public void Step26() {
        amountE =
            amountF / amountA;
        valueB = valueA - valueE;
        amountD =
            amountA / amountB;
        valueD = valueE;
        valueI = valueE;
        valueB = valueA;
        valueI = valueA;
        // Integer multiplication wraps on overflow when run in an unchecked context; CountG below
        // uses this new CountK.
        CountK =
            CountAb *
            counterF;
        valueF = valueC - valueC;
        counterE = 80945;
        CountJ = 38728;
        CountZ = 53145;
        valueB = valueB - valueE;
        CountG =
            CountK + CountL;
    }

    public void Step27() {
        textA = textB + textA;
        flagF =
            flagE || flagE;
        textB = textA + textA;
        textB = textB;
        textA = textB;
        // A zero amountA gives infinity or NaN here, without an exception.
        amountE =
            amountD /
            amountA;
        // CountAa is not changed in the body; CountH builds up the successive values of CountF.
        for (int i = 0; i < CountAa; i++) {
            CountF++;
            CountH += CountF;
        }

        amountC = 6963d;
        amountD = 3572d;
        amountD = 864d;
        counterD =
            CountZ * CountW;
        amountF = amountA + amountE;
        textA = textA + textB;
    }

    public void Step28() {
        // This reads CountAc before the next statement replaces it, so the two lines cannot be
        // swapped.
        CountU =
            CountAc * CountP;
        valueI = valueA - ValueA;
        CountAc =
            CountR +
            CountZ;
        textB = textA;
        textA = textA;
        amountC = 1433d;
        amountF = 5096d;
        amountD = 8495d;
        flagF = flagF || flagD;
        textB = textA + textB;
        amountB = 1485d;
        amountC = 1838d;
        amountF = 5168d;
        valueH = valueB / valueH;
        valueD = valueG + valueG;
    }

    public void Step29() {
        textB = textA + textA;
        // This throws when CountU is 0; Step28 sets CountU.
        counterA =
            CountAa / CountU;
        // This throws when counterE is 0.
        CountM =
            CountC / counterE;
        textA = textA + textA;
        textB = textA;
        textB = textA;
        flagB = flagC || flagB;
        textA = string.Format(textB,
            textB);
        amountE = 3416d;
        amountA = 199d;
        amountF = 7323d;
        // amountA was just set to 199, so amountF becomes amountC × 199.
        amountF =
            amountC * amountA;
        valueE = valueD * valueC;
    }

    public void Step30() {
        CountY =
            counterE * CountR;
        valueA = valueC / valueE;
        amountD = amountD / amountF;
        amountC = amountD;
        amountA = amountD;
        textA = textA + textB;
        textA = textA;
        textB = textA;
        CountJ = CountE;
        CountB = CountE;
        flagB =
            flagC || flagD;
        // This throws when CountI is 0.
        CountB = CountR / CountI;
        // flagF is toggled only when both flagB, recomputed just above, and flagE are true.
        if (flagB && flagE) {
            flagF = !flagF;
        }
    }
}
