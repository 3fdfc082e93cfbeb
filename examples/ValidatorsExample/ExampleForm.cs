/*
 * Checks a name field and a year field, each with its own validator, and ties both validators to
 * one ValidatorController. The year rule is the CheckYear predicate attached in the constructor.
 * The button asks the controller to check all validators, which marks each failing field, and then
 * shows the overall verdict in labelResult.
 */
using System;
using System.Windows.Forms;
using ValidatorsTest;

namespace ValidatorsExample
{
    /// <summary>
    /// Пример: два поля под валидаторами, проверяемые одним ValidatorController
    /// </summary>
    public class ExampleForm : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label labelNameError;
        private System.Windows.Forms.Label labelYear;
        private System.Windows.Forms.TextBox textBoxYear;
        private System.Windows.Forms.Label labelYearError;
        private System.Windows.Forms.Button buttonCheck;
        private System.Windows.Forms.Label labelResult;
        private ValidatorsTest.ValidatorController validatorController1;
        /// <summary>
        /// Less with NessaryLength 11 passes a trimmed length below 11, so 10 letters pass and 11
        /// letters fail.
        /// </summary>
        private ValidatorsTest.StringValidator stringValidator1;
        private ValidatorsTest.CustomTextBoxValidator customTextBoxValidator1;

        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelNameError = new System.Windows.Forms.Label();
            this.labelYear = new System.Windows.Forms.Label();
            this.textBoxYear = new System.Windows.Forms.TextBox();
            this.labelYearError = new System.Windows.Forms.Label();
            this.buttonCheck = new System.Windows.Forms.Button();
            this.labelResult = new System.Windows.Forms.Label();
            this.validatorController1 = new ValidatorsTest.ValidatorController();
            this.stringValidator1 = new ValidatorsTest.StringValidator(this.components);
            this.customTextBoxValidator1 = new ValidatorsTest.CustomTextBoxValidator(this.components);
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(12, 15);
            this.labelName.Name = "labelName";
            this.labelName.Text = "Фамилия (до 10 букв):";
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(170, 12);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(200, 20);
            this.textBoxName.TabIndex = 0;
            // 
            // labelNameError
            // 
            this.labelNameError.AutoSize = true;
            this.labelNameError.ForeColor = System.Drawing.Color.Red;
            this.labelNameError.Location = new System.Drawing.Point(170, 35);
            this.labelNameError.Name = "labelNameError";
            // 
            // labelYear
            // 
            this.labelYear.AutoSize = true;
            this.labelYear.Location = new System.Drawing.Point(12, 65);
            this.labelYear.Name = "labelYear";
            this.labelYear.Text = "Год рождения:";
            // 
            // textBoxYear
            // 
            this.textBoxYear.Location = new System.Drawing.Point(170, 62);
            this.textBoxYear.Name = "textBoxYear";
            this.textBoxYear.Size = new System.Drawing.Size(200, 20);
            this.textBoxYear.TabIndex = 1;
            // 
            // labelYearError
            // 
            this.labelYearError.AutoSize = true;
            this.labelYearError.ForeColor = System.Drawing.Color.Red;
            this.labelYearError.Location = new System.Drawing.Point(170, 85);
            this.labelYearError.Name = "labelYearError";
            // 
            // buttonCheck
            // 
            this.buttonCheck.Location = new System.Drawing.Point(170, 112);
            this.buttonCheck.Name = "buttonCheck";
            this.buttonCheck.Size = new System.Drawing.Size(100, 23);
            this.buttonCheck.TabIndex = 2;
            this.buttonCheck.Text = "Проверить";
            this.buttonCheck.Click += new System.EventHandler(this.buttonCheck_Click);
            // 
            // labelResult
            // 
            this.labelResult.AutoSize = true;
            this.labelResult.Location = new System.Drawing.Point(280, 117);
            this.labelResult.Name = "labelResult";
            // 
            // stringValidator1
            // 
            this.stringValidator1.CheckNotNull = true;
            this.stringValidator1.CheckLength = true;
            this.stringValidator1.LenghtCompareMode = ValidatorsTest.LenghtCompareMode.Less;
            this.stringValidator1.NessaryLength = 11;
            this.stringValidator1.ErrorBackColor = System.Drawing.Color.MistyRose;
            this.stringValidator1.ErrorLabel = this.labelNameError;
            this.stringValidator1.ErrorMessage = "Введите фамилию не длиннее 10 букв";
            this.stringValidator1.ValidateTextBox = this.textBoxName;
            this.stringValidator1.ValidatorController = this.validatorController1;
            // 
            // customTextBoxValidator1
            // 
            this.customTextBoxValidator1.ErrorBackColor = System.Drawing.Color.MistyRose;
            this.customTextBoxValidator1.ErrorLabel = this.labelYearError;
            this.customTextBoxValidator1.ErrorMessage = "Введите год с 1900 по 2026";
            this.customTextBoxValidator1.ValidateTextBox = this.textBoxYear;
            this.customTextBoxValidator1.ValidatorController = this.validatorController1;
            // 
            // ExampleForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 150);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.labelNameError);
            this.Controls.Add(this.labelYear);
            this.Controls.Add(this.textBoxYear);
            this.Controls.Add(this.labelYearError);
            this.Controls.Add(this.buttonCheck);
            this.Controls.Add(this.labelResult);
            this.Name = "ExampleForm";
            this.Text = "Пример валидаторов";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public ExampleForm()
        {
            InitializeComponent();
            // This is set after InitializeComponent because that call creates the validator;
            // without a predicate the validator accepts any text.
            customTextBoxValidator1.CheckValidPredicate = CheckYear;
        }

        private bool CheckYear(TextBox textBox)
        {
            int year;
            // The range is inclusive and checked after trimming: " 1985 " passes, while 1899 and
            // 2027 fail. Non-numeric text fails because TryParse returns false before the range is
            // checked.
            return int.TryParse(textBox.Text.Trim(), out year) && year >= 1900 && year <= 2026;
        }

        private void buttonCheck_Click(object sender, EventArgs e)
        {
            labelResult.Text = validatorController1.IsValid() ? "Данные верны" : "Есть ошибки";
        }
    }
}
