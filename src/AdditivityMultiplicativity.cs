namespace F4_PRO
{
    /// <summary>
    /// M1Ad2: 1 - мультипликативная, 2 - аддитивная, 3 - линеаризация
    /// </summary>
    public enum AdditivityMultiplicativity
    {
        Multiplication = 1,
        Additivity = 2,
        LA = 3
    }
}
