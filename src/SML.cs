/*
 * SML keeps a mutable set of numeric, boolean and string fields and properties, and thirty
 * parameterless Step methods each read and overwrite part of that shared state. None of them
 * returns a value, so what a Step produces depends on which Steps ran before it and in what order.
 * Some properties wrap other fields: IsFirstActive and IsFirstEnabled both use flagA,
 * IsSecondActive uses flagB, CurrentCount uses countE and BaseCount uses countC. Integer divisions
 * throw DivideByZeroException on a zero divisor, while float and double divisions give infinity or
 * NaN instead.
 */
using System;
using UnityEngine;
using DG.Tweening;


internal class SML
{
	//Declaraciones
	public string textA;
	/// <summary>
	/// Backing field for both IsFirstActive and IsFirstEnabled, so a write through either name, or
	/// to flagA directly, changes all three.
	/// </summary>
	private bool flagA;
	private double valueA;
	private double valueB;
	private double valueC;
	public string textB;
	public string textC;
	private string textD;
	private float ratioA;
	public int countA;
	public int countB;
	/// <summary>
	/// Backing field for IsSecondActive; direct writes to flagB change that property too.
	/// </summary>
	private bool flagB;
	/// <summary>
	/// Exposed as BaseCount and used as the loop bound in Step21.
	/// </summary>
	public int countC;
	private string textE;
	private int countD;
	public string textF;
	public string textG;
	private bool flagC;
	/// <summary>
	/// Exposed as CurrentCount.
	/// </summary>
	private int countE;
	private float ratioB;
	public bool flagD;
	private string textH;
	public bool flagE;
	private bool flagF;
	private bool flagG;
	private bool flagH;
	private float ratioC;
	private string textI;
	private bool flagI;
	public float ratioD;

	public int TotalA { get; set; }
	public int TotalB { get; set; }
	public int TotalC { get; set; }
	public int TotalD { get; set; }
	public int TotalE { get; set; }
	public int TotalF { get; set; }

	public bool IsFirstActive { get { return flagA; } set { flagA = value; }  }
	public int TotalG { get; set; }
	public int TotalH { get; set; }
	public int TotalI { get; set; }
	public int TotalJ { get; set; }

	public int TotalK { get; set; }
	public int TotalL { get; set; }

	public bool IsSecondActive { get { return flagB; } set { flagB = value; }  }
	public int TotalM { get; set; }
	public int TotalN { get; set; }

	public int TotalO { get; set; }
	public int TotalP { get; set; }
	public int TotalQ { get; set; }
	/// <summary>
	/// Shares flagA with IsFirstActive, so reading one always gives the other's latest value.
	/// </summary>
	public bool IsFirstEnabled { get { return flagA; } set { flagA = value; }  }
	public int TotalR { get; set; }

	public int CurrentCount { get { return countE; } set { countE = value; }  }
	public int TotalS { get; set; }
	public int TotalT { get; set; }

	public int TotalU { get; set; }
	public int TotalV { get; set; }
	public int TotalW { get; set; }
	public int BaseCount { get { return countC; } set { countC = value; }  }
	public int TotalX { get; set; }
	public int TotalY { get; set; }

	//Métodos
	public void Step01()
	{
		// Float division: a zero ratioC gives infinity or NaN rather than an exception.
		ratioB = ratioB / ratioC;
		textH = textA + textD;
		valueA = Convert.ToDouble("8867");
		valueB = Convert.ToDouble("3170");
		// Only the last parse stays in valueA, so valueA is 1780 here and valueC becomes 3560 on
		// the next line.
		valueA = Convert.ToDouble("1780");
		ratioC = ratioC / ratioA;
		ratioB = ratioD + ratioB;
		valueC = valueA + valueA;
		// For a finite valueB (3170 here) this is 0.
		valueB = valueB - valueB;
		TotalO = TotalB * TotalE;
		flagC = flagE && flagI;
		TotalM = Convert.ToInt32("43560");
		TotalK = Convert.ToInt32("10783");
		TotalS = Convert.ToInt32("86585");
	}

	public void Step02()
	{
		// The condition includes flagB itself, so the net result is flagB = !flagB && flagI: a
		// true flagB is always cleared.
		if (flagI || IsSecondActive)
		{
			IsSecondActive = !IsSecondActive;
		}
		ratioB = ratioC - ratioD;
		ratioA = ratioA + ratioA;
		textF = textA;
		textA = textA;
		// Same pattern with flagA: with flagI and flagA true and flagB false, the first toggle
		// sets flagB and this one clears it again.
		if (flagA || IsSecondActive)
		{
			IsSecondActive = !IsSecondActive;
		}
		valueA = valueB + valueB;
		TotalH = TotalS;
		TotalX = TotalS;
		ratioC = Convert.ToSingle("7435");
		ratioD = Convert.ToSingle("4292");
		ratioC = Convert.ToSingle("7137");
		textI = textC + textG;
		valueA = valueA * valueA;
	}

	public void Step03()
	{
		// Runs TotalI times, which is zero times when TotalI is not positive; with TotalD 0 and
		// TotalI 3, TotalD ends at 3 and TotalV grows by 1+2+3 = 6.
		for (int i = 0; i < TotalI; i++)
		{
			TotalD++;
			TotalV += TotalD;
		}
		ratioA = ratioC * ratioB;
		// Together with the line above this gives ratioC * (1 - ratioB); for ratioC 2 and ratioB
		// 0.5 the result is 1.
		ratioA = ratioC - ratioA;
		TotalX = TotalO * TotalT;
		// Both operands are flagA, so afterwards IsSecondActive equals IsFirstActive.
		flagB = IsFirstActive && IsFirstActive;
		textC = textF + textD;
		flagI = IsSecondActive || flagG;
		valueA = valueC - valueB;
		flagD = flagG || IsFirstEnabled;
		if (flagF)
		{
			// Uses the flagB value set a few lines earlier, so this depends on that order.
			flagE = !flagB;
		}
	}

	public void Step04()
	{
		// IsFirstEnabled is flagA, so the net result is flagB = !flagB && flagA.
		if (IsFirstEnabled || IsSecondActive)
		{
			IsSecondActive = !IsSecondActive;
		}
		valueB = valueB + valueC;
		ratioA = ratioB;
		ratioB = ratioB;
		if (flagH)
		{
			flagG = !flagB;
		}
		valueA = Convert.ToDouble("1445");
		valueC = Convert.ToDouble("1430");
		valueA = Convert.ToDouble("1444");
		ratioD = ratioA - ratioC;
		textB = textD;
		textC = textD;
		// textD is used as both the format and its argument: a null textD throws
		// ArgumentNullException and a malformed placeholder throws FormatException.
		textE = string.Format(textD, textD);
		TotalN = TotalH * CurrentCount;
		// The TotalI set here is the loop count that Step03 uses.
		TotalI = TotalU - countB;
	}

	public void Step05()
	{
		textG = string.Format(textI, textE);
		textC = textB;
		textF = textB;
		TotalX = TotalE * TotalD;
		ratioA = ratioA * ratioA;
		textF = textI;
		textE = textI;
		CurrentCount = TotalU;
		countE = TotalU;
		// Integer division truncates toward zero (7 / 2 gives 3) and throws when TotalM is 0.
		countB = TotalL / TotalM;
		// This replaces textG from the start of the method, but that earlier Format still runs and
		// can still throw.
		textG = textA + textB;
		valueB = valueB - valueA;
		ratioA = ratioD * ratioC;
	}

	public void Step06()
	{
		textI = textG + textH;
		TotalL = TotalA * TotalR;
		textI = string.Format(textA, textB);
		textF = textD + textA;
		// Net effect is flagC = flagC && !flagE.
		if (flagE && flagC)
		{
			flagC = !flagC;
		}
		valueC = valueC;
		valueB = valueC;
		textA = textA + textC;
		// Gives 1 for a finite non-zero ratioB, and NaN for 0, infinity or NaN.
		ratioB = ratioB / ratioB;
		textA = string.Format(textB, textI);
		ratioA = Convert.ToSingle("1634");
		ratioA = Convert.ToSingle("4099");
		// ratioA ends at 7485.
		ratioA = Convert.ToSingle("7485");
	}

	public void Step07()
	{
		// Gives 1 for a finite non-zero valueC and NaN otherwise.
		valueC = valueC / valueC;
		ratioB = ratioA * ratioC;
		TotalT = TotalM - TotalJ;
		ratioB = ratioA / ratioB;
		ratioD = Convert.ToSingle("2380");
		ratioD = Convert.ToSingle("7189");
		ratioB = Convert.ToSingle("7841");
		TotalL = TotalG * TotalJ;
		if (flagF && flagB)
		{
			flagD = !flagD;
		}
		// With ratioD at 7189 and ratioC at 7189, ratioA becomes 1 and the next line makes ratioC
		// 7188.
		ratioA = ratioD / ratioC;
		ratioC = ratioD - ratioA;
		valueB = Convert.ToDouble("8390");
		valueA = Convert.ToDouble("1108");
		valueC = Convert.ToDouble("762");
	}

	public void Step08()
	{
		textF = string.Format(textC, textD);
		if (IsSecondActive)
		{
			// Writing IsFirstEnabled toggles flagA itself; the branch below can replace this with
			// !flagI.
			IsFirstEnabled = !flagA;
		}
		valueC = valueA + valueA;
		TotalI = TotalP;
		TotalW = TotalP;
		// A zero valueA gives infinity or NaN rather than an exception.
		valueB = valueB / valueA;
		textC = string.Format(textI, textB);
		if (flagC)
		{
			IsFirstEnabled = !flagI;
		}
		ratioD = ratioB + ratioC;
		TotalT = TotalK - TotalB;
		textI = string.Format(textG, textA);
	}

	public void Step09()
	{
		if (flagE && flagA)
		{
			// The flagB toggled here is what the flagA assignment at the end of the method reads.
			flagB = !flagB;
		}
		textF = textE;
		textD = textE;
		textG = textG;
		textH = textG;
		if (flagG && IsSecondActive)
		{
			flagC = !flagC;
		}
		textH = textE;
		textD = textE;
		valueC = valueB + valueB;
		// countB feeds Step04, where TotalI = TotalU - countB.
		countB = TotalB * TotalG;
		ratioB = Convert.ToSingle("5293");
		ratioA = Convert.ToSingle("8449");
		ratioA = Convert.ToSingle("601");
		ratioB = ratioD / ratioC;
		if (flagD)
		{
			flagA = !flagB;
		}
	}

	public void Step10()
	{
		ratioA = ratioA;
		ratioC = ratioA;
		valueA = Convert.ToDouble("3487");
		valueA = Convert.ToDouble("1621");
		valueB = Convert.ToDouble("5141");
		valueB = valueA - valueB;
		// Integer division that throws when TotalE is 0; countE 10 and TotalE 3 give 3.
		TotalF = countE / TotalE;
		valueB = valueB * valueC;
		valueA = valueB - valueB;
		// The previous line makes valueA 0, so valueA ends as -valueB: with valueC 2, valueB is
		// (1621-5141)*2 = -7040 and valueA is 7040.
		valueA = valueA - valueB;
		ratioA = ratioA / ratioD;
		ratioC = Convert.ToSingle("9626");
		ratioB = Convert.ToSingle("2924");
		ratioC = Convert.ToSingle("4206");
		// Uses the ratioA that was divided by the old ratioD two steps earlier.
		ratioD = ratioA + ratioB;
	}

	public void Step11()
	{
		valueC = valueB - valueC;
		textA = string.Format(textE, textG);
		// Formats with the textA built on the line before, so the two Format calls must stay in
		// this order.
		textD = string.Format(textA, textH);
		if (flagH && IsFirstActive)
		{
			flagA = !flagA;
		}
		valueA = valueC - valueC;
		ratioA = Convert.ToSingle("2536");
		ratioC = Convert.ToSingle("6011");
		ratioC = Convert.ToSingle("3957");
		ratioD = ratioC - ratioA;
		if (flagD && IsFirstEnabled)
		{
			flagI = !flagI;
		}
		valueA = valueC - valueA;
		ratioA = Convert.ToSingle("8447");
		ratioB = Convert.ToSingle("261");
		// By the end ratioA is 8447, ratioB 261, ratioC 3957 and ratioD 9575.
		ratioD = Convert.ToSingle("9575");
	}

	public void Step12()
	{
		// Throws DivideByZeroException when countA is 0; TotalY is replaced later in this method.
		TotalY = TotalP / countA;
		TotalV = Convert.ToInt32("9724");
		TotalX = Convert.ToInt32("28493");
		TotalI = Convert.ToInt32("62316");
		textA = textI;
		textA = textI;
		// Runs TotalU times, with TotalW as a running counter whose successive values add up in
		// TotalN.
		for (int i = 0; i < TotalU; i++)
		{
			TotalW++;
			TotalN += TotalW;
		}
		// The condition is just flagA, so flagA always ends false here.
		if (IsFirstEnabled || IsFirstEnabled)
		{
			IsFirstEnabled = !IsFirstEnabled;
		}
		// Throws when TotalH is 0.
		TotalP = TotalO / TotalH;
		TotalY = TotalP * TotalA;
		ratioD = ratioB * ratioA;
		ratioB = ratioC - ratioC;
		if (flagH && flagD)
		{
			flagA = !flagA;
		}
	}

	public void Step13()
	{
		IsFirstEnabled = IsFirstActive && IsSecondActive;
		valueC = valueB;
		valueC = valueB;
		// valueC ends as valueB squared.
		valueC = valueC * valueB;
		ratioB = ratioA - ratioA;
		flagA = flagG && flagI;
		ratioA = Convert.ToSingle("5700");
		ratioD = Convert.ToSingle("3863");
		ratioD = Convert.ToSingle("9619");
		textD = textI;
		textC = textI;
		textH = textD + textD;
		valueB = valueB - valueA;
		TotalL = TotalO * BaseCount;
	}

	public void Step14()
	{
		textB = textA;
		textI = textA;
		TotalA = Convert.ToInt32("86975");
		TotalR = Convert.ToInt32("65743");
		TotalI = Convert.ToInt32("22233");
		TotalJ = Convert.ToInt32("47759");
		// TotalI ends at 44710.
		TotalI = Convert.ToInt32("44710");
		TotalX = Convert.ToInt32("29872");
		if (IsSecondActive && flagF)
		{
			flagA = !flagA;
		}
		ratioA = ratioD * ratioB;
		// Net effect is flagA = !flagA && flagI.
		if (flagI || IsFirstActive)
		{
			IsFirstActive = !IsFirstActive;
		}
		valueB = valueA * valueA;
		textD = textH;
		textH = textH;
		ratioB = ratioB / ratioD;
		valueB = valueA + valueC;
	}

	public void Step15()
	{
		if (flagE)
		{
			flagB = !IsFirstEnabled;
		}
		ratioC = Convert.ToSingle("7197");
		ratioA = Convert.ToSingle("9238");
		ratioC = Convert.ToSingle("7818");
		valueC = valueC - valueB;
		textH = string.Format(textG, textA);
		ratioD = Convert.ToSingle("3113");
		ratioB = Convert.ToSingle("6718");
		ratioA = Convert.ToSingle("9");
		ratioA = ratioD;
		ratioB = ratioD;
		IsSecondActive = IsSecondActive || flagB;
		// ratioA and ratioB both hold 3113 here, so ratioB becomes 6226.
		ratioB = ratioA + ratioB;
		IsSecondActive = flagI && flagI;
		valueB = valueC / valueC;
	}

	public void Step16()
	{
		valueC = valueC + valueC;
		textA = textG + textH;
		valueB = Convert.ToDouble("8363");
		valueC = Convert.ToDouble("1197");
		valueB = Convert.ToDouble("7592");
		flagB = flagI && IsFirstActive;
		// 7592 * 1197 gives 9087624.
		valueB = valueB * valueC;
		ratioB = Convert.ToSingle("230");
		ratioA = Convert.ToSingle("8422");
		ratioC = Convert.ToSingle("2412");
		textF = textE + textH;
		textB = string.Format(textG, textE);
		textH = textG + textH;
		TotalQ = TotalK - TotalT;
	}

	public void Step17()
	{
		ratioC = ratioA;
		ratioA = ratioA;
		valueC = valueA - valueC;
		textG = textA + textE;
		textE = string.Format(textE, textE);
		textB = textB + textB;
		valueA = valueA;
		valueA = valueA;
		ratioD = ratioB * ratioC;
		if (flagE)
		{
			IsFirstActive = !flagI;
		}
		if (flagB && IsFirstEnabled)
		{
			// Toggles flagF only when flagB and flagA are both true.
			flagF = !flagF;
		}
		textE = textA + textF;
	}

	public void Step18()
	{
		TotalY = countA * CurrentCount;
		ratioB = Convert.ToSingle("7275");
		ratioB = Convert.ToSingle("4645");
		ratioD = Convert.ToSingle("7290");
		if (flagG)
		{
			// flagG stays true only when flagA is false.
			flagG = !IsFirstEnabled;
		}
		// Reads flagA before the next line changes it, while flagD below reads the new value.
		flagE = flagA || flagH;
		IsFirstEnabled = flagH || IsSecondActive;
		valueB = valueC + valueC;
		flagD = flagI || flagA;
		TotalF = Convert.ToInt32("2140");
		TotalT = Convert.ToInt32("18290");
		TotalG = Convert.ToInt32("39916");
		if (flagE)
		{
			flagA = !flagB;
		}
		textE = string.Format(textE, textD);
	}

	public void Step19()
	{
		textD = string.Format(textD, textI);
		// countA becomes countE + TotalL.
		countA = CurrentCount + TotalL;
		textH = textH + textG;
		countB = Convert.ToInt32("4929");
		TotalI = Convert.ToInt32("54934");
		TotalW = Convert.ToInt32("2839");
		textC = textC + textH;
		ratioB = Convert.ToSingle("4330");
		ratioB = Convert.ToSingle("580");
		ratioA = Convert.ToSingle("3903");
		// Replaces the 2839 parsed a few lines above.
		TotalW = TotalC + TotalT;
		if (flagI || flagH)
		{
			flagH = !flagH;
		}
		// Reads ratioD before it is set to 8931 at the end.
		ratioB = ratioD - ratioA;
		ratioC = Convert.ToSingle("55");
		ratioC = Convert.ToSingle("9010");
		ratioD = Convert.ToSingle("8931");
	}

	public void Step20()
	{
		ratioB = ratioB + ratioC;
		textG = textF;
		textC = textF;
		// Net effect is flagA = !flagA && flagI.
		if (flagI || IsFirstEnabled)
		{
			IsFirstEnabled = !IsFirstEnabled;
		}
		if (flagG)
		{
			flagC = !flagE;
		}
		ratioA = ratioA * ratioC;
		TotalG = Convert.ToInt32("32039");
		CurrentCount = Convert.ToInt32("22969");
		TotalH = Convert.ToInt32("59734");
		// Runs TotalU times: TotalV goes up by one each pass and countD adds each new TotalV.
		for (int i = 0; i < TotalU; i++)
		{
			TotalV++;
			countD += TotalV;
		}
		if (flagA && flagB)
		{
			IsFirstActive = !IsFirstActive;
		}
		textA = textG + textI;
		ratioC = ratioA + ratioB;
	}

	public void Step21()
	{
		flagH = flagD && flagA;
		// The loop count is countC, the field behind BaseCount.
		for (int i = 0; i < countC; i++)
		{
			TotalW++;
			TotalC += TotalW;
		}
		valueB = valueB;
		valueA = valueB;
		textA = string.Format(textH, textI);
		if (flagG)
		{
			IsFirstActive = !IsFirstActive;
		}
		if (flagB && flagC)
		{
			flagI = !flagI;
		}
		// valueA was set to valueB above, so this is 1 for a finite non-zero value and NaN
		// otherwise.
		valueC = valueB / valueA;
		textC = textB;
		textC = textB;
		textE = textG;
		textH = textG;
		textC = textB + textG;
	}

	public void Step22()
	{
		flagI = flagD || flagG;
		// 1 for any non-zero TotalF; throws when TotalF is 0.
		countA = TotalF / TotalF;
		TotalP = TotalX * countD;
		valueC = valueB;
		valueA = valueB;
		valueB = Convert.ToDouble("3916");
		valueB = Convert.ToDouble("6749");
		valueA = Convert.ToDouble("3152");
		if (flagA || flagE)
		{
			flagE = !flagE;
		}
		TotalG = TotalV + TotalQ;
		if (flagD)
		{
			flagB = !IsFirstActive;
		}
		ratioD = ratioB - ratioA;
		// Reads flagB after the flagD branch may have set it.
		IsFirstActive = flagB && flagF;
	}

	public void Step23()
	{
		valueB = valueC / valueB;
		countA = TotalH + TotalE;
		IsSecondActive = flagE && flagD;
		valueB = valueC;
		valueA = valueC;
		TotalO = countC + countE;
		valueA = valueC / valueA;
		flagA = IsFirstActive && flagI;
		// Throws when TotalP is 0.
		countD = countC / TotalP;
		flagA = flagE && flagG;
		ratioA = ratioB / ratioA;
	}

	public void Step24()
	{
		flagF = flagC && flagH;
		TotalS = BaseCount + TotalU;
		TotalK = TotalL - TotalH;
		valueC = valueC + valueC;
		// Net effect is flagA = !flagA && flagF.
		if (flagF || IsFirstActive)
		{
			IsFirstActive = !IsFirstActive;
		}
		TotalQ = Convert.ToInt32("53051");
		TotalT = Convert.ToInt32("29030");
		TotalR = Convert.ToInt32("63992");
		textC = string.Format(textB, textD);
		valueA = valueB - valueC;
		ratioC = ratioD + ratioD;
		textD = string.Format(textB, textC);
	}

	public void Step25()
	{
		countA = TotalA;
		// Step12 and Step20 use TotalU as their loop count, so they will then run TotalA times.
		TotalU = TotalA;
		if (flagD && IsSecondActive)
		{
			flagE = !flagE;
		}
		textA = string.Format(textH, textA);
		flagD = flagG || flagB;
		textA = string.Format(textB, textG);
		ratioD = Convert.ToSingle("2069");
		ratioC = Convert.ToSingle("6769");
		ratioB = Convert.ToSingle("7145");
		countE = TotalJ - TotalO;
		// 7145 - 2069 gives 5076.
		ratioA = ratioB - ratioD;
		TotalW = Convert.ToInt32("65145");
		TotalJ = Convert.ToInt32("89932");
		TotalF = Convert.ToInt32("75818");
		flagH = flagB || flagD;
	}

	public void Step26()
	{
		valueC = Convert.ToDouble("6425");
		valueC = Convert.ToDouble("3460");
		valueA = Convert.ToDouble("4781");
		valueA = valueC;
		valueC = valueC;
		textG = textI + textI;
		CurrentCount = countC - CurrentCount;
		IsSecondActive = IsFirstEnabled && flagB;
		TotalE = Convert.ToInt32("12177");
		TotalN = Convert.ToInt32("16102");
		countD = Convert.ToInt32("11503");
		flagI = flagA || IsSecondActive;
		ratioC = ratioA * ratioB;
		ratioA = ratioD + ratioB;
		textA = string.Format(textG, textD);
	}

	public void Step27()
	{
		// flagI always ends false here.
		if (flagI || flagI)
		{
			flagI = !flagI;
		}
		TotalI = TotalX + TotalT;
		textI = string.Format(textC, textC);
		ratioC = ratioD;
		ratioA = ratioD;
		// flagI is now false, so this tests flagB alone and flagB always ends false.
		if (flagI || flagB)
		{
			flagB = !flagB;
		}
		valueB = Convert.ToDouble("7030");
		valueB = Convert.ToDouble("3345");
		valueA = Convert.ToDouble("6394");
		TotalQ = Convert.ToInt32("50673");
		TotalI = Convert.ToInt32("1011");
		countC = Convert.ToInt32("49584");
		valueA = valueA + valueC;
		textI = textG + textH;
		// With TotalL 2, TotalI goes 1012 then 1013 and TotalH grows by 2025.
		for (int i = 0; i < TotalL; i++)
		{
			TotalI++;
			TotalH += TotalI;
		}
	}

	public void Step28()
	{
		if (flagH || flagE)
		{
			// Net effect is flagE = !flagE && flagH.
			flagE = !flagE;
		}
		textG = textH + textC;
		ratioB = ratioD - ratioD;
		valueB = valueA + valueC;
		if (IsFirstActive && flagG)
		{
			flagF = !flagF;
		}
		// ratioB is 0 for a finite ratioD, so ratioC is 0 for a finite ratioA.
		ratioC = ratioA * ratioB;
		if (flagD)
		{
			flagD = !flagC;
		}
		// Throws when TotalT is 0.
		TotalL = TotalN / TotalT;
		countD = TotalQ - TotalR;
		TotalY = TotalW * TotalU;
	}

	public void Step29()
	{
		textB = string.Format(textE, textI);
		TotalT = countC;
		countC = countC;
		valueB = valueC - valueB;
		textH = string.Format(textA, textG);
		flagF = flagD && flagA;
		if (flagG || flagB)
		{
			// Net effect is flagB = !flagB && flagG.
			flagB = !flagB;
		}
		flagA = flagC || IsSecondActive;
		TotalA = TotalC * TotalB;
		ratioD = ratioA / ratioC;
		TotalF = BaseCount;
		TotalX = BaseCount;
	}

	public void Step30()
	{
		if (flagE && IsSecondActive)
		{
			flagF = !flagF;
		}
		countE = countA * TotalP;
		textE = string.Format(textA, textF);
		valueA = valueB + valueB;
		textC = textE + textH;
		valueB = valueC;
		valueA = valueC;
		// Net effect is flagA = !flagA && flagB.
		if (flagB || IsFirstEnabled)
		{
			IsFirstEnabled = !IsFirstEnabled;
		}
		ratioD = ratioC + ratioB;
		TotalC = countE;
		// TotalC and TotalU both get countA * TotalP.
		TotalU = countE;
		textC = textI + textA;
	}
}
