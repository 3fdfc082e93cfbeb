/*
 * Checks a text box's trimmed text as a TextBoxValidator: CheckValid accepts non-blank text that
 * passes an optional length rule, and also accepts blank text unless CheckNotNull is set. The
 * length rule applies only when CheckLength is true and compares the trimmed length with
 * NessaryLength using LenghtCompareMode.
 */
namespace ValidatorsTest
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class StringValidator : TextBoxValidator
    {
        private int nessaryLength;
        private bool checkLength;
        private bool checkNotNull;
        private LenghtCompareMode lenghtCompareMode;

        [DefaultValue(false)]
        public bool CheckNotNull
        {
            get { return this.checkNotNull; }
            set { this.checkNotNull = value; }
        }


        public StringValidator() { }

        public StringValidator(IContainer container)
            : base(container) { }

        [DefaultValue(0)]
        public int NessaryLength
        {
            get { return this.nessaryLength; }
            set { this.nessaryLength = value; }
        }

        [DefaultValue(false)]
        public bool CheckLength
        {
            get { return this.checkLength; }
            set { this.checkLength = value; }
        }

        [DefaultValue(LenghtCompareMode.Less)]
        public LenghtCompareMode LenghtCompareMode
        {
            get { return this.lenghtCompareMode; }
            set { this.lenghtCompareMode = value; }
        }

        /// <summary>
        /// Compares the trimmed length strictly: with NessaryLength 5 and Less, "  abc " (length 3)
        /// passes and "abcde" fails; an unlisted mode passes.
        /// </summary>
        private bool CheckTextLength(string text)
        {
            if (!this.checkLength)
            {
                return true;
            }
            switch (this.LenghtCompareMode)
            {
                case LenghtCompareMode.Equal:
                    return text.Trim().Length == this.nessaryLength;
                case LenghtCompareMode.Greate:
                    return text.Trim().Length > this.nessaryLength;
                case LenghtCompareMode.Less:
                    return text.Trim().Length < this.nessaryLength;
                default:
                    return true;
            }
        }


        /// <summary>
        /// With CheckNotNull off, a blank box is valid even when the length rule would reject it,
        /// such as Equal with NessaryLength 3; with it on, blank text always fails.
        /// </summary>
        protected override bool CheckValid(TextBox textBox)
        {
            if (this.checkNotNull)
                return !string.IsNullOrEmpty(textBox.Text.Trim()) && CheckTextLength(textBox.Text);
            else return (!string.IsNullOrEmpty(textBox.Text.Trim()) && CheckTextLength(textBox.Text)) || (textBox.Text.Trim().Length == 0);
        }
    }
}
