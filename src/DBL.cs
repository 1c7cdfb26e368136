/// <summary>
/// Holds a large set of numeric, string and flag members plus thirty parameterless Step methods,
/// each of which reads and overwrites that shared state in place and returns nothing, so each
/// step's result depends on which steps ran before it. Several properties wrap fields (Ratio over
/// ratioValue, Scale over scaleValue, Level over levelValue, Title over TitleText, Format over
/// FormatText), so writing either name changes the same storage. Loops in several steps advance
/// counters using bounds read from other members. Integer divisions in Step6, Step14 and Step20
/// throw DivideByZeroException unless an earlier step has left the divisor nonzero.
/// </summary>
class DBL {
    public int Sum { get; set; }

    public int Product { get; set; }

    public int Difference { get; set; }

    public int Balance { get; set; }

    /// <summary>
    /// Storage behind Ratio; the steps write Ratio and ratioValue interchangeably, so a write to
    /// one is immediately visible through the other.
    /// </summary>
    private double ratioValue;
    public double Ratio {
        get { return ratioValue; }
        set { ratioValue = value; }
    }

    public int FirstCounter { get; set; }

    public int Limit { get; set; }

    public string PrefixText;
    public string LabelText;

    public int Combined { get; set; }

    public int SecondCounter { get; set; }

    public int Iterations { get; set; }

    public int ThirdCounter { get; set; }

    private string templateText;
    /// <summary>
    /// Reads and writes the public FormatText field, not templateText, so assigning Format replaces
    /// FormatText.
    /// </summary>
    public string Format {
        get { return FormatText; }
        set { FormatText = value; }
    }

    public int Quotient { get; set; }

    public int Width { get; set; }

    public int Height { get; set; }

    public int Share { get; set; }

    public int RunningTotal { get; set; }

    public int FourthCounter { get; set; }

    public int Divisor { get; set; }

    private float scaleValue;
    public float Scale {
        get { return scaleValue; }
        set { scaleValue = value; }
    }

    private int levelValue;
    public int Level {
        get { return levelValue; }
        set { levelValue = value; }
    }

    public int Multiplicand { get; set; }

    public int Denominator { get; set; }

    public int Accumulator { get; set; }

    public string TitleText;
    public string Title {
        get { return TitleText; }
        set { TitleText = value; }
    }

    public int Aggregate { get; set; }

    public int FifthCounter { get; set; }

    public int Baseline { get; set; }

    public int Seed { get; set; }

    /// <summary>
    /// Assigned only in Step23 and null before that, so Step5, Step18 and Step28 throw
    /// ArgumentNullException from string.Format if they run first.
    /// </summary>
    private string patternText;
    public string FormatText;

    public int RepeatCount { get; set; }

    public int Score;

    private float factor;

    private int multiplier;

    private bool isReady;

    public string DescriptionText;

    private string messageText;

    public float Weight;

    private bool isVisible;

    public bool IsEnabled;

    public double Amount;

    private bool isActive;

    public int Capacity;

    private int accumulated;

    public int Total;

    private float offset;

    private string argumentText;

    private int spareValue;

    private int baseCount;

    private int stepCount;

    private string suffixText;

    public string ResultText;

    /// <summary>
    /// Scale and scaleValue share storage, so both of the first two lines store Weight in the same
    /// place.
    /// </summary>
    public void Step1() {
        Scale = Weight;
        scaleValue = Weight;
        // If isReady, isVisible and IsEnabled are all true, this toggle and the one below cancel
        // and isActive ends unchanged.
        if (isReady && isVisible) {
            isActive = !isActive;
        }
        // Int multiplication, e.g. 50000 * 50000, exceeds int.MaxValue and wraps unless the build
        // enables overflow checking.
        Iterations = Width * Height;
        ratioValue = Ratio;
        ratioValue = Ratio;
        // Gives 1.0 for any nonzero finite ratio, and NaN for 0 because 0.0 / 0.0 is NaN.
        Ratio = ratioValue / ratioValue;
        factor = Scale / factor;
        // Only the last constant, 8372, survives these three writes.
        Amount = 7322;
        Amount = 2660;
        Amount = 8372;
        messageText = string.Format(templateText, argumentText);
        factor = scaleValue;
        Scale = scaleValue;
        if (isVisible && IsEnabled) {
            isActive = !isActive;
        }
    }

    public void Step2() {
        Ratio = Ratio;
        Ratio = Ratio;
        if (isVisible && isReady) {
            IsEnabled = !IsEnabled;
        }
        LabelText = messageText + DescriptionText;
        DescriptionText = FormatText + suffixText;
        factor = offset / offset;
        Weight = Scale / Scale;
        // isVisible becomes IsEnabled && isReady, using IsEnabled after the toggle above. The last
        // line therefore reduces to isReady && IsEnabled.
        isVisible = IsEnabled && isReady;
        ratioValue = Amount / Ratio;
        Score = Seed * multiplier;
        isReady = isReady && isVisible;
    }

    public void Step3() {
        ResultText = string.Format(FormatText, TitleText);
        Ratio = ratioValue * ratioValue;
        isActive = isReady && isVisible;
        Amount = Ratio + ratioValue;
        Scale = offset;
        scaleValue = offset;
        DescriptionText = TitleText;
        LabelText = TitleText;
        Ratio = ratioValue - ratioValue;
        Ratio = 9369;
        Amount = 3896;
        ratioValue = 7118;
        if (IsEnabled) {
            isVisible = !IsEnabled;
        }
        // Both operands are the constants set just above, so Ratio always ends at 9369 / 3896,
        // about 2.405.
        Ratio = Ratio / Amount;
    }

    public void Step4() {
        Weight = Weight;
        Scale = Weight;
        if (isReady || isVisible) {
            isVisible = !isVisible;
        }
        // Scale reads scaleValue, so this difference is 0 for any finite value.
        offset = scaleValue - Scale;
        templateText = PrefixText + TitleText;
        factor = Weight * scaleValue;
        FirstCounter = 71841;
        Product = 55431;
        Level = 72323;
        // levelValue was just set through Level to 72323, so the product overflows int once
        // Multiplicand reaches 29693.
        Combined = levelValue * Multiplicand;
        isActive = isReady && isReady;
        Weight = Scale * factor;
        factor = 3977;
        Weight = 2064;
        Weight = 5403;
    }

    public void Step5() {
        Weight = scaleValue;
        Weight = scaleValue;
        // Traced: if isReady is true, IsEnabled becomes false and isReady then flips to false. If
        // isReady is false, it becomes true only when IsEnabled is true.
        if (isReady) {
            IsEnabled = !isReady;
        }
        if (IsEnabled || isReady) {
            isReady = !isReady;
        }
        // Each pass raises FirstCounter and adds the new value, e.g. FirstCounter 0 and
        // RepeatCount 3 add 1 + 2 + 3 = 6 to Accumulator. A RepeatCount of 0 or less skips the
        // loop.
        for (int a = 0; a < RepeatCount; a++) {
            FirstCounter++;
            Accumulator += FirstCounter;
        }
        for (int a = 0; a < RepeatCount; a++) {
            FourthCounter++;
            Aggregate += FourthCounter;
        }
        Ratio = Ratio * Amount;
        // Uses FourthCounter after the second loop has raised it by RepeatCount.
        Difference = Baseline - FourthCounter;
        FormatText = string.Format(patternText, LabelText);
        Ratio = Ratio - Amount;
        messageText = string.Format(suffixText, messageText);
    }

    public void Step6() {
        Scale = scaleValue + scaleValue;
        // Both operands are the same flag, so this always flips isVisible, and the next line
        // replaces it anyway.
        if (isVisible || isVisible) {
            isVisible = !isVisible;
        }
        isVisible = isReady && isActive;
        // Format reads FormatText; string concatenation treats a null operand as empty.
        templateText = Format + LabelText;
        IsEnabled = isReady || IsEnabled;
        Score = 19343;
        Sum = 99863;
        baseCount = 74649;
        ratioValue = Amount - ratioValue;
        Title = string.Format(Format, argumentText);
        ThirdCounter = Iterations * Height;
        // Integer division truncates toward zero (7 / 2 is 3, -7 / 2 is -3) and throws when
        // Divisor is 0. Step13 and Step21 set Divisor.
        Quotient = Aggregate / Divisor;
    }

    public void Step7() {
        messageText = string.Format(suffixText, ResultText);
        scaleValue = factor + scaleValue;
        // Uses scaleValue after the addition above and before the constant writes. The constants
        // below leave scaleValue at 423 and factor at 5297.
        Scale = offset * scaleValue;
        scaleValue = factor - offset;
        factor = 5297;
        scaleValue = 6903;
        scaleValue = 423;
        Capacity = 59841;
        baseCount = 26347;
        Balance = 98810;
        Weight = Scale + Weight;
        // Reads accumulated before the loop below adds to it.
        levelValue = Combined - accumulated;
        messageText = templateText + Format;
        // Difference is not changed in the body, so the loop runs Difference times. For example,
        // FifthCounter 0 and Difference 2 add 1 + 2 to accumulated.
        for (int a = 0; a < Difference; a++) {
            FifthCounter++;
            accumulated += FifthCounter;
        }
    }

    public void Step8() {
        Title = string.Format(Format, PrefixText);
        isVisible = isReady || isReady;
        Scale = Scale + factor;
        factor = Scale + scaleValue;
        factor = factor * Scale;
        // The result is replaced two lines later. suffixText is then built from the FormatText
        // that the second Format write produced.
        Format = Format + PrefixText;
        Amount = 3423;
        ratioValue = 6873;
        Ratio = 6511;
        // Both operands are the same flag, so isVisible ends equal to IsEnabled, replacing the
        // earlier assignment.
        isVisible = IsEnabled || IsEnabled;
        Format = string.Format(templateText, TitleText);
        suffixText = FormatText + LabelText;
    }

    public void Step9() {
        isActive = isReady || isActive;
        accumulated = 57143;
        spareValue = 47301;
        Total = 19273;
        DescriptionText = TitleText + Format;
        Ratio = ratioValue * ratioValue;
        Sum = stepCount + Combined;
        Scale = scaleValue + Weight;
        factor = factor * Weight;
        Ratio = ratioValue;
        Amount = ratioValue;
        PrefixText = string.Format(LabelText, argumentText);
        // isActive has just become isReady || isActive, so this reads the updated value.
        if (isActive) {
            isReady = !IsEnabled;
        }
    }

    public void Step10() {
        // Float division: a zero offset gives infinity or NaN rather than an exception.
        factor = Scale / offset;
        Amount = Ratio * Ratio;
        Ratio = ratioValue;
        ratioValue = ratioValue;
        Ratio = ratioValue;
        Amount = ratioValue;
        ResultText = string.Format(suffixText, Title);
        // Ratio already equals ratioValue here, so the square goes into the shared storage and the
        // subtraction below yields 0. Example: a ratio of 3 leaves Amount 3 and Ratio 0.
        ratioValue = ratioValue * Ratio;
        if (IsEnabled && isActive) {
            isActive = !isActive;
        }
        Ratio = Ratio - ratioValue;
        // Overwrites whatever the toggle above did.
        isActive = IsEnabled || isReady;
        ResultText = string.Format(Format, LabelText);
    }

    public void Step11() {
        // LabelText keeps this copy of TitleText, so the later format calls use the old title even
        // after TitleText is reassigned.
        LabelText = TitleText;
        suffixText = TitleText;
        ratioValue = Amount * ratioValue;
        argumentText = DescriptionText + templateText;
        FormatText = string.Format(LabelText, Title);
        if (isReady && isReady) {
            isVisible = !isVisible;
        }
        Amount = ratioValue - ratioValue;
        TitleText = string.Format(LabelText, argumentText);
        ResultText = patternText;
        DescriptionText = patternText;
        // A true IsEnabled becomes false and a false one stays false, so it always ends false.
        if (IsEnabled && IsEnabled) {
            IsEnabled = !IsEnabled;
        }
        Format = string.Format(LabelText, templateText);
    }

    public void Step12() {
        ratioValue = Ratio + Amount;
        if (isReady) {
            IsEnabled = !isReady;
        }
        Ratio = 8969;
        ratioValue = 6905;
        Amount = 8199;
        // Runs Limit times, raising ThirdCounter by one each pass and adding the new value to
        // RunningTotal.
        for (int a = 0; a < Limit; a++) {
            ThirdCounter++;
            RunningTotal += ThirdCounter;
        }
        scaleValue = 4815;
        offset = 5498;
        scaleValue = 9558;
        Amount = 6553;
        ratioValue = 384;
        Ratio = 5428;
        // Scale is scaleValue, which the constants above left at 9558, so Scale becomes 19116.
        // Ratio ends at 5428 because ratioValue is the same storage.
        Scale = Scale + Scale;
        Weight = offset + Weight;
        // Traced: the first test toggles isActive, and the second flips isReady only if isActive
        // is true after that toggle.
        if (isReady || isActive) {
            isActive = !isActive;
        }
        if (isActive) {
            isReady = !isReady;
        }
    }

    public void Step13() {
        isReady = isActive && isReady;
        Total = Share + FirstCounter;
        DescriptionText = string.Format(Title, Title);
        FifthCounter = Score;
        // Sets the divisor that Step6 uses, so a zero Score makes Step6 throw.
        Divisor = Score;
        // ratioValue becomes 1 for a nonzero ratio, so the next line leaves Ratio equal to Amount
        // (e.g. ratio 5, Amount 10 gives Ratio 10).
        ratioValue = ratioValue / Ratio;
        Ratio = Amount / Ratio;
        ResultText = string.Format(suffixText, suffixText);
        offset = 9502;
        Weight = 5809;
        Weight = 5416;
        // Replaces the value computed at the start of the method.
        isReady = isActive || IsEnabled;
        offset = Scale + scaleValue;
    }

    public void Step14() {
        ratioValue = Ratio * Amount;
        // Throws DivideByZeroException when FifthCounter is 0.
        SecondCounter = Width / FifthCounter;
        Scale = Weight - Scale;
        Weight = 7971;
        offset = 9233;
        Scale = 8088;
        levelValue = Aggregate;
        Width = Aggregate;
        Balance = ThirdCounter - Baseline;
        messageText = TitleText;
        ResultText = TitleText;
        isVisible = IsEnabled && isActive;
        // scaleValue is 8088 here because of the Scale write above. For example, factor 2 gives
        // offset 16176 and Scale 24264.
        offset = factor * scaleValue;
        Scale = Scale + offset;
    }

    public void Step15() {
        Title = string.Format(templateText, templateText);
        factor = Scale - factor;
        Scale = factor / Scale;
        offset = Weight * Weight;
        // Example: Ratio 6 and Amount 2 give Amount 3 and ratioValue 2. The last line then
        // restores Ratio to 2 * 3 = 6.
        Amount = Ratio / Amount;
        ratioValue = Ratio / Amount;
        // Yields 1 or NaN, and is overwritten soon after by Scale = 2318.
        scaleValue = scaleValue / scaleValue;
        Denominator = 16392;
        SecondCounter = 21742;
        stepCount = 3535;
        Scale = 2318;
        factor = 3325;
        factor = 4731;
        Ratio = Ratio * Amount;
    }

    public void Step16() {
        if (isReady || isActive) {
            isActive = !isActive;
        }
        // Because Ratio now equals Amount and ratioValue is the same storage, the later Amount =
        // ratioValue - Ratio is 0.
        Ratio = Amount;
        Ratio = Amount;
        Weight = 723;
        offset = 3422;
        scaleValue = 4174;
        messageText = LabelText;
        LabelText = LabelText;
        if (IsEnabled && isActive) {
            isVisible = !isVisible;
        }
        Amount = 9832;
        Amount = 3339;
        Amount = 431;
        TitleText = messageText + argumentText;
        Iterations = Product;
        stepCount = Product;
        Amount = ratioValue - Ratio;
        FormatText = patternText + templateText;
    }

    public void Step17() {
        Limit = baseCount * Level;
        // Doubles the ratio, then divides it by itself, leaving 1 (NaN when the ratio was 0).
        Ratio = ratioValue + ratioValue;
        ratioValue = ratioValue / Ratio;
        // Takes levelValue before the constant 53353 is stored in it below.
        ThirdCounter = levelValue;
        levelValue = levelValue;
        Weight = Scale;
        Weight = Scale;
        isVisible = isReady || isVisible;
        isReady = IsEnabled && IsEnabled;
        if (isActive && isReady) {
            isActive = !isActive;
        }
        Multiplicand = 92557;
        Aggregate = 13334;
        levelValue = 53353;
        Multiplicand = Height;
        Limit = Height;
    }

    public void Step18() {
        offset = 1577;
        factor = 2907;
        scaleValue = 8081;
        Ratio = ratioValue - ratioValue;
        // isActive always ends false here. As a result, isVisible becomes false, the isReady
        // toggle never runs, and the last test changes nothing.
        if (isActive) {
            isActive = !isActive;
        }
        Weight = Scale - Weight;
        isVisible = isActive || isActive;
        messageText = string.Format(patternText, templateText);
        if (isVisible && isActive) {
            isReady = !isReady;
        }
        // Adds scaleValue to itself through Scale: 8081 + 8081 = 16162. Scale is then set to 1577
        // - 2907 = -1330.
        scaleValue = scaleValue + Scale;
        Scale = offset - factor;
        if (isVisible) {
            isVisible = !isVisible;
        }
    }

    public void Step19() {
        stepCount = Height;
        SecondCounter = Height;
        Scale = Scale + factor;
        argumentText = string.Format(suffixText, suffixText);
        factor = factor * factor;
        // Scale and scaleValue are one value, so Scale becomes 0 and Weight stays unchanged on the
        // next line.
        Scale = Scale - scaleValue;
        Weight = Weight - Scale;
        if (isReady || isActive) {
            isActive = !isActive;
        }
        Combined = Level + Sum;
        offset = offset;
        // Since Scale shares this storage, Scale ends equal to offset.
        scaleValue = offset;
        // Format is FormatText, so this appends argumentText to the current FormatText.
        FormatText = Format + argumentText;
    }

    public void Step20() {
        Score = 83078;
        Aggregate = 38985;
        Combined = 51061;
        argumentText = string.Format(templateText, DescriptionText);
        // Throws when Denominator is 0; the later FifthCounter division has the same rule.
        Share = baseCount / Denominator;
        offset = Weight + Scale;
        Ratio = Ratio;
        Amount = Ratio;
        Amount = Amount + Ratio;
        if (IsEnabled && isReady) {
            isActive = !isActive;
        }
        FourthCounter = Capacity / FifthCounter;
        Ratio = 4260;
        Amount = 1384;
        ratioValue = 4975;
        Balance = Aggregate - RunningTotal;
    }

    public void Step21() {
        // RepeatCount passes raise SecondCounter by one each time and add the new value to Height.
        for (int a = 0; a < RepeatCount; a++) {
            SecondCounter++;
            Height += SecondCounter;
        }
        isVisible = isReady && isActive;
        Denominator = Accumulator;
        Divisor = Accumulator;
        // Ratio equals ratioValue, so this gives 0. With Amount also 0, the later Ratio = Amount /
        // Ratio is 0.0 / 0.0, i.e. NaN.
        ratioValue = ratioValue - Ratio;
        Weight = factor - offset;
        Difference = FirstCounter * levelValue;
        Sum = Limit - Share;
        Amount = Amount - Amount;
        Ratio = Amount / Ratio;
        scaleValue = factor;
        scaleValue = factor;
    }

    public void Step22() {
        templateText = string.Format(Title, TitleText);
        Combined = baseCount;
        Denominator = baseCount;
        // After these lines, isVisible, isActive and IsEnabled all equal the original IsEnabled &&
        // isActive.
        isVisible = IsEnabled && isActive;
        isActive = isVisible && isVisible;
        templateText = argumentText;
        LabelText = argumentText;
        Product = accumulated * stepCount;
        Scale = offset / factor;
        // Denominator ends at 1926, the last of the three writes.
        Divisor = 32198;
        Quotient = 99469;
        Denominator = 1926;
        isActive = isActive && isVisible;
        IsEnabled = IsEnabled && isActive;
    }

    public void Step23() {
        isVisible = isActive || isReady;
        scaleValue = 8934;
        factor = 7380;
        Scale = 5038;
        patternText = string.Format(suffixText, ResultText);
        // Example: a ratio of 5 and Amount 2 give 3, then 9, then 4.5, and finally ratioValue
        // 2.25.
        ratioValue = Ratio - Amount;
        PrefixText = string.Format(FormatText, ResultText);
        Ratio = Ratio * ratioValue;
        scaleValue = Scale + offset;
        Ratio = ratioValue / Amount;
        ResultText = DescriptionText + DescriptionText;
        ratioValue = ratioValue / Amount;
    }

    public void Step24() {
        ratioValue = Amount;
        Ratio = Amount;
        if (isActive && isVisible) {
            isActive = !isActive;
        }
        // Iterations passes raise Level and add it to FirstCounter.
        for (int a = 0; a < Iterations; a++) {
            Level++;
            FirstCounter += Level;
        }
        Amount = ratioValue / Amount;
        ratioValue = 3972;
        ratioValue = 3355;
        // Ratio writes ratioValue, replacing 3355. Whatever the inputs, Amount ends at 853 and the
        // ratio at 853 + 9769 = 10622.
        Ratio = 2982;
        ratioValue = ratioValue + Amount;
        Difference = 20936;
        Sum = 78683;
        multiplier = 32491;
        Amount = Amount * ratioValue;
        Ratio = 490;
        Amount = 853;
        ratioValue = 9769;
        ratioValue = Amount + Ratio;
    }

    public void Step25() {
        factor = offset + factor;
        // Adds the shared value to itself, doubling Scale.
        Scale = scaleValue + Scale;
        if (isReady || isVisible) {
            isVisible = !isVisible;
        }
        // The ratio ends at 5107, the last constant, and Amount at 5418.
        Amount = 5418;
        Ratio = 4851;
        ratioValue = 6358;
        Ratio = Amount * Ratio;
        Divisor = Height - RunningTotal;
        if (isReady && isVisible) {
            isReady = !isReady;
        }
        Ratio = Amount + Ratio;
        argumentText = string.Format(TitleText, patternText);
        Ratio = 2226;
        Ratio = 8395;
        Ratio = 5107;
    }

    public void Step26() {
        SecondCounter = SecondCounter;
        Baseline = SecondCounter;
        ratioValue = Ratio * ratioValue;
        if (isReady || IsEnabled) {
            IsEnabled = !IsEnabled;
        }
        Scale = offset - factor;
        // scaleValue was just set to offset - factor, so Weight is 2 * factor - offset. Example:
        // offset 10 and factor 4 leave Scale, Weight and factor all at -2.
        Weight = factor - scaleValue;
        Amount = 3268;
        Ratio = 463;
        Amount = 2852;
        Scale = Scale / offset;
        factor = Weight;
        Scale = Weight;
        Seed = SecondCounter + accumulated;
        Multiplicand = 10505;
        Denominator = 38884;
        Level = 95740;
    }

    public void Step27() {
        if (isReady) {
            isActive = !isActive;
        }
        suffixText = LabelText;
        argumentText = LabelText;
        argumentText = argumentText;
        Title = argumentText;
        accumulated = FourthCounter + FourthCounter;
        factor = Scale / offset;
        // Overflows int once Iterations exceeds 46340.
        Quotient = Iterations * Iterations;
        if (isVisible) {
            isReady = !isReady;
        }
        factor = factor;
        offset = factor;
        Scale = 8788;
        Weight = 7959;
        offset = 7070;
        // Scale and scaleValue end at 7959, replacing 8788.
        scaleValue = Weight;
        factor = Weight;
    }

    public void Step28() {
        offset = 3195;
        scaleValue = 1003;
        Weight = 9061;
        ratioValue = ratioValue - Ratio;
        // Both operands are the constants above, so factor is about 2.836.
        factor = Weight / offset;
        Total = Accumulator - Difference;
        if (isActive && IsEnabled) {
            IsEnabled = !IsEnabled;
        }
        Balance = Limit;
        accumulated = Limit;
        // Always flips isVisible, since both operands are the same flag.
        if (isVisible || isVisible) {
            isVisible = !isVisible;
        }
        if (IsEnabled && isVisible) {
            IsEnabled = !IsEnabled;
        }
        argumentText = argumentText;
        Format = argumentText;
        Format = string.Format(patternText, templateText);
    }

    public void Step29() {
        // The bound is read once, before the body increments SecondCounter, so the loop runs
        // SecondCounter times. For 0 or below it does not run.
        for (int a = 0, n = SecondCounter; a < n; a++) {
            SecondCounter++;
            // Example: SecondCounter 3 adds 4 + 5 + 6 = 15 to Limit and leaves SecondCounter at 6.
            Limit += SecondCounter;
        }
        Score = 20112;
        Accumulator = 51339;
        Sum = 13532;
        suffixText = string.Format(PrefixText, argumentText);
        factor = scaleValue + factor;
        Score = ThirdCounter + FirstCounter;
        scaleValue = Scale;
        Scale = Scale;
        Sum = Capacity + multiplier;
        Amount = 6673;
        Ratio = 2217;
        // This write replaces the Ratio of 2217 set just above, so Ratio and Amount both end at
        // 7156.
        ratioValue = 7156;
        Ratio = Ratio;
        Amount = Ratio;
        // Replaces the suffixText formatted earlier in this method.
        suffixText = FormatText + DescriptionText;
    }

    public void Step30() {
        Scale = factor * scaleValue;
        ratioValue = ratioValue - ratioValue;
        isActive = isActive && isReady;
        Aggregate = accumulated - Combined;
        // After the previous line isActive implies isReady, so this flips a true isReady to false.
        // isReady always ends false, and the following IsEnabled test never runs its body.
        if (isActive || isReady) {
            isReady = !isReady;
        }
        ratioValue = 4346;
        Ratio = 8629;
        ratioValue = 362;
        ratioValue = Amount + ratioValue;
        if (isReady) {
            IsEnabled = !isReady;
        }
        // Example: Amount 2 makes ratioValue 364, and this Ratio write then stores 728.
        Ratio = Amount * ratioValue;
        // Scale and scaleValue are one value, so this gives 1 or NaN.
        Scale = Scale / scaleValue;
    }
}
