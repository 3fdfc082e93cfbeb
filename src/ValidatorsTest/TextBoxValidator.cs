using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ValidatorsTest
{
    /// <summary>
    /// Базовый класс для валидаторов TextBox'а
    /// </summary>
    public abstract class TextBoxValidator : AbstractValidator
    {
        /// <summary>
        /// Метод, который должен выполнять определение того, валиддны ли данные, введённые в список
        /// </summary>
        /// <param name="textBox"></param>
        /// <returns></returns>
        protected abstract bool CheckValid(TextBox textBox);
        
        /// <summary>
        /// Контейнер компонентов
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Вспомогательные методы
        /// <summary>
        /// Освобождает неуправляемые ресурсы, а также освобождает управляемые ресурсы, если этого требует ситуация.
        /// </summary>
        /// <param name="disposing">Значение true, если управляемые ресурсы необходимо удалить.</param>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose call. base.Dispose runs in
            // both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Инициализация визуальной части компонента
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        #region Поля
        /// <summary>
        /// Список, валидация данных в котором должна выполняться
        /// </summary>
        private TextBox validateTextBox;
        /// <summary>
        /// Устанавливает/Возвращает список, валидация данных в котором должна выполняться
        /// </summary>
        [Category("Behaviour")]
        [Description("TextBox, который будет валидироваться")]
        public TextBox ValidateTextBox
        {
            get { return validateTextBox; }
            set 
            { 
                // OldColor is captured at assignment and is the colour restored on valid input.
                // BackColor changes made to the box after assignment are overwritten on the next
                // restore. Assigning null keeps the previously captured colour.
                validateTextBox = value;
                if (validateTextBox != null)
                    OldColor = validateTextBox.BackColor;
            }
        }
        /// <summary>
        /// Цвет, которым необходимо заполнить контрол, если данные в нём валидны
        /// </summary>
        private Color OldColor;

        /// <summary>
        /// Контрол, который должен отображать информацию об ошибке
        /// </summary>
        private Label errorLabel;
        /// <summary>
        /// Устанавливает/Возвращает контрол, который должен отображать информацию об ошибке
        /// </summary>
        [Category("Appeareance")]
        [Description("Label для отображения сообщения об ошибке")]
        public Label ErrorLabel
        {
            get { return errorLabel; }
            set 
            { 
                // At run time the label's existing text is cleared as soon as the label is
                // assigned. In the designer its text is kept.
                errorLabel = value;
                // Если надо отображать сообщение об ошибке, то перед делом её надо очистить
                if (!DesignMode)
                    ClearErrorMessage();
            }
        }

        /// <summary>
        /// Сообщение, устанавливаемое в errorLabel при ошибке
        /// </summary>
        private string errorMessage;
        /// <summary>
        /// Устанавливает/Возвращает сообщение, устанавливаемое в errorLabel при ошибке
        /// </summary>
        [Category("Appeareance")]
        [Description("Сообщение отображаемое в ErrorLabel если она устанвлена")]
        public string ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }

        /// <summary>
        /// Цвет, которым необходимо заполнить контрол, если данные в нём невалидны
        /// </summary>
        private Color errorBackColor;
        /// <summary>
        /// Устанавливает/Возвращает цвет, которым необходимо заполнить контрол, если данные в нём невалидны
        /// </summary>
        [Category("Appeareance")]
        [Description("Цвет которым зальёться фон TextBox, если он не валиден. Если ErrorBackColor = Color.Emplty - Цвет меняться не будет")]
        public Color ErrorBackColor
        {
            get { return errorBackColor; }
            set { errorBackColor = value; }
        }
        #endregion

        #region Конструкторы
        /// <summary>
        /// Конструктор по умолчанию. Инициализирует компоненты
        /// </summary>
        public TextBoxValidator() : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Конструктор с параметрами
        /// </summary>
        /// <param name="container">Контейнер, в который нужно поместить компонент</param>
        public TextBoxValidator( System.ComponentModel.IContainer container )
        {
            // The container must not be null because Add is called on it directly. Once added, the
            // validator is disposed together with that container.
            container.Add( this );
            InitializeComponent();
        }
        #endregion

        #region Все приблуды
        /// <summary>
        /// Устанавливает сообщение в errorLabel, если оно существует, иначе - ничего не делает
        /// </summary>
        /// <param name="text">Текст, который надо установить</param>
        private void SetErrorMessage( string text )
        {
            // With no label the message is dropped, and only the background colour signals the
            // error.
            if (errorLabel != null)
            {
                errorLabel.Text = text;
            }
        }

        /// <summary>
        /// Очищает сообщение в errorLabel, если оно существует, иначе - ничего не делает
        /// </summary>
        private void ClearErrorMessage()
        {
            SetErrorMessage( "" );
        }

        /// <summary>
        /// Отображает изменения, необходимые для того, чтобы показать, что данные в validateTextBox невалидны
        /// </summary>
        private void ShowSelection()
        {
            // Сначала - сообщение
            SetErrorMessage( errorMessage );
            
            // Затем смена цвета textBox'а
            if (errorBackColor != Color.Empty)
            {
                // Color.Empty leaves the background unchanged, but the error message is still
                // shown.
                validateTextBox.BackColor = errorBackColor;
            }
        }

        /// <summary>
        /// Скрывает изменения, необходимые для того, чтобы показать, что данные в validateTextBox невалидны
        /// </summary>
        private void HideSelection()
        {
            // Сначала сообщение
            ClearErrorMessage();

            // Затем старый цвет
            validateTextBox.BackColor = OldColor;
        }
        #endregion

        /// <summary>
        /// Реализует алгоритм валидиции для TextBoxValidator
        /// </summary>
        /// <returns></returns>
        public override bool IsValid()
        {
            // Если список, к которому применяется валидация, существует
            if (validateTextBox != null)
            {
                // Если список валиден
                if (this.CheckValid(validateTextBox))
                {
                    // Valid input always clears the message and restores OldColor, even if the
                    // field was never marked.
                    HideSelection();
                    return true;
                }
                // Иначе - информируем об ошибке
                else
                {
                    // Invalid input is only reported here. Marking the field is left to
                    // SelectInvalid, so IsValid alone never shows the error. With no text box set,
                    // the field counts as valid.
                    return false;
                }
            }

            // Иначе - валидация считается валидной
            return true;
        }
        /// <summary>
        /// Реализует алгоритм валидиации для TextBoxValidator
        /// </summary>
        public override void SelectInvalid()
        {
            // Если список, к которому применяется валидация, существует
            if (validateTextBox != null)
            {
                // Если список не валиден
                if (!this.CheckValid(validateTextBox))
                {
                    // CheckValid runs again here instead of reusing the IsValid result, so a
                    // caller using both methods evaluates the rule twice. A rule whose result
                    // changes between calls can mark a field that IsValid passed.
                    ShowSelection();
                }
                // Иначе - снимаем выделение
                else
                {
                    HideSelection();
                }
            }
        }
    }
}
