using System.Windows.Forms;

namespace ValidatorsTest
{
    /// <summary>
    /// Проверяет, валидны ли данные в TextBox
    /// </summary>
    public delegate bool CheckValidDelegate(TextBox textBox);
}
