/*
 * Checks StringValidator, CustomTextBoxValidator and ValidatorController on bare TextBoxes and
 * Labels, with no form shown. The assembly attribute turns off parallel test runs across the whole
 * assembly, which FIOFormTests relies on because it shares static FIOForm fields and
 * Application.OpenForms.
 */
using System.Drawing;
using System.Windows.Forms;
using ValidatorsTest;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class ValidatorTests
    {
        [Fact]
        public void StringValidatorComparesTrimmedLengthInEachMode()
        {
            TextBox box = new TextBox();
            // No mode is set, and the default mode acts as Less: " ab " trims to 2, which is below
            // 3, so it passes, while "abc" has length 3 and fails.
            StringValidator validator = new StringValidator { ValidateTextBox = box, CheckLength = true, NessaryLength = 3 };

            box.Text = " ab ";
            Assert.True(validator.IsValid());
            box.Text = "abc";
            Assert.False(validator.IsValid());

            // In Equal mode, "abc" has length 3 and passes, while "  ab " trims to 2 and fails.
            validator.LenghtCompareMode = LenghtCompareMode.Equal;
            Assert.True(validator.IsValid());
            box.Text = "  ab ";
            Assert.False(validator.IsValid());

            // In Greate mode, "abcd" has length 4, which is above 3, so it passes, while " abc "
            // trims to 3 and fails.
            validator.LenghtCompareMode = LenghtCompareMode.Greate;
            box.Text = "abcd";
            Assert.True(validator.IsValid());
            box.Text = " abc ";
            Assert.False(validator.IsValid());
        }

        [Fact]
        public void BlankTextPassesOnlyWithoutCheckNotNull()
        {
            TextBox box = new TextBox { Text = "   " };
            StringValidator validator = new StringValidator { ValidateTextBox = box, CheckLength = true, LenghtCompareMode = LenghtCompareMode.Greate, NessaryLength = 2 };
            // Blank text passes even though its trimmed length of 0 is not above 2, so blank input
            // is judged only by CheckNotNull.
            Assert.True(validator.IsValid());

            validator.CheckNotNull = true;
            Assert.False(validator.IsValid());
            box.Text = "abc";
            Assert.True(validator.IsValid());
        }

        [Fact]
        public void SelectInvalidMarksTheFieldAndValidTextRestoresIt()
        {
            TextBox box = new TextBox { BackColor = Color.White };
            Label label = new Label();
            StringValidator validator = new StringValidator { ValidateTextBox = box, ErrorLabel = label, ErrorMessage = "Пусто", ErrorBackColor = Color.Red, CheckNotNull = true };

            // IsValid alone leaves the label empty; only SelectInvalid writes the message and the
            // color. A later valid IsValid clears the label and restores White.
            Assert.False(validator.IsValid());
            Assert.Equal("", label.Text);
            validator.SelectInvalid();
            Assert.Equal("Пусто", label.Text);
            Assert.Equal(Color.Red, box.BackColor);

            box.Text = "Иванов";
            Assert.True(validator.IsValid());
            Assert.Equal("", label.Text);
            Assert.Equal(Color.White, box.BackColor);
        }

        [Fact]
        public void CustomValidatorUsesItsPredicate()
        {
            TextBox box = new TextBox { Text = "19" };
            // Without a predicate, any text passes.
            CustomTextBoxValidator validator = new CustomTextBoxValidator { ValidateTextBox = box };
            Assert.True(validator.IsValid());

            validator.CheckValidPredicate = textBox => textBox.Text.Length == 4;
            Assert.False(validator.IsValid());
            box.Text = "1980";
            Assert.True(validator.IsValid());
        }

        [Fact]
        public void ControllerMarksOnlyItsInvalidValidators()
        {
            ValidatorController first = new ValidatorController();
            ValidatorController second = new ValidatorController();
            Label emptyLabel = new Label();
            Label filledLabel = new Label();
            StringValidator empty = new StringValidator { ValidateTextBox = new TextBox(), ErrorLabel = emptyLabel, ErrorMessage = "Пусто", CheckNotNull = true, ValidatorController = first };
            // Setting the ValidatorController property is enough to register the validator, even
            // though no variable keeps it.
            new StringValidator { ValidateTextBox = new TextBox { Text = "Петров" }, ErrorLabel = filledLabel, ErrorMessage = "Пусто", CheckNotNull = true, ValidatorController = first };

            Assert.False(first.IsValid());
            Assert.Equal("Пусто", emptyLabel.Text);
            Assert.Equal("", filledLabel.Text);

            // Moving the validator to second takes it out of first.
            empty.ValidatorController = second;
            Assert.True(first.IsValid());
            Assert.False(second.IsValid());
        }
    }
}
