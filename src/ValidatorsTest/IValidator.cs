namespace ValidatorsTest
{
    /// <summary>
    /// Валидатор, который может проверить данные и выделить невалидный контрол
    /// </summary>
    public interface IValidator
    {
        bool IsValid();

        void SelectInvalid();
    }
}
