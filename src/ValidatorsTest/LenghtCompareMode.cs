namespace ValidatorsTest
{
    /// <summary>
    /// Как длина текста сравнивается с NessaryLength
    /// </summary>
    public enum LenghtCompareMode
    {
        Less,
        Equal,
        Greate
    }
}
