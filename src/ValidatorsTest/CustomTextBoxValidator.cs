using System.ComponentModel;
using System.Windows.Forms;

namespace ValidatorsTest
{
    /// <summary>
    /// The validation rule is supplied at run time through CheckValidPredicate rather than by
    /// overriding CheckValid.
    /// </summary>
    public class CustomTextBoxValidator : TextBoxValidator
    {
        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public CustomTextBoxValidator() : base()
        {
        }
        
        /// <summary>
        /// Конструктор с параметрами
        /// </summary>
        /// <param name="container">Контейнер, в который необходимо добавить компонент</param>
        public CustomTextBoxValidator( IContainer container ) : base(container)
        {
        }

        /// <summary>
        /// Делегат, проверяющий, валидны ли данные в списке
        /// </summary>
        public CheckValidDelegate CheckValidPredicate;
        /// <summary>
        /// Возвращает - валидны ли данные в списке
        /// </summary>
        /// <param name="textBox">TextBox, данные в котором должны быть проверены</param>
        /// <returns></returns>
        protected override bool CheckValid( TextBox textBox )
        {
            // With no predicate set, every value passes and the field is never marked invalid.
            return (CheckValidPredicate == null || CheckValidPredicate( textBox ));
        }

    }
}
