/*
 * Drives a real FIOForm: xUnit creates a new instance for each test, and that instance shows the
 * form, pumps messages and finds the grid and search bar by control name. Helpers click toolbar
 * and search-bar buttons through PerformClick, and CloseMessageBoxes closes modal forms opened
 * during a click. Dispose closes every open form, including preview windows, so one test does not
 * see another's windows. Expected row indexes follow the row order of Persons.xml.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FillForm;
using Xunit;

namespace Tests
{
    public class FIOFormTests : IDisposable
    {
        private readonly FIOForm form = new FIOForm();
        private readonly DataGridView grid;
        private readonly SearchControl search;

        public FIOFormTests()
        {
            form.Show();
            Application.DoEvents();
            grid = (DataGridView)form.Controls.Find("dataGridView1", true)[0];
            search = (SearchControl)form.Controls.Find("searchControl1", true)[0];
        }

        public void Dispose()
        {
            // ToList copies the collection first, because closing a form removes it from OpenForms
            // while the loop is running.
            foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                open.Close();
        }

        private void PressToolButton(string name)
        {
            ToolStrip toolStrip = (ToolStrip)form.Controls.Find("toolStrip1", true)[0];
            toolStrip.Items[name].PerformClick();
            Application.DoEvents();
        }

        private void Search(string text, params string[] buttons)
        {
            PressToolButton("toolStripButtonPoisk");
            search.textBoxSearch.Text = text;
            // Buttons are clicked in the order given, so Search("x", "buttonSearch",
            // "buttonSearchNext") finds the first match and then moves to the next one.
            foreach (string button in buttons)
                ((Button)search.Controls.Find(button, true)[0]).PerformClick();
        }

        /// <summary>
        /// Runs the press and closes each message box that it opens; returns how many it closed.
        /// </summary>
        private static int CloseMessageBoxes(Action press)
        {
            int closed = 0;
            // A Windows Forms timer ticks on the UI thread, so it still fires while a modal form's
            // own message loop blocks press, and it can close that form.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    open.Close();
                    closed++;
                }
            };
            timer.Start();
            press();
            timer.Stop();
            return closed;
        }

        [Fact]
        public void WindowListsThePersonsOfTheDataFile()
        {
            DataSet persons = new DataSet();
            persons.ReadXml(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Persons.xml"));
            DataRowCollection rows = persons.Tables[0].Rows;

            // Rows are compared in file order because the grid is unsorted at start.
            Assert.Equal(rows.Count, grid.Rows.Count);
            for (int i = 0; i < rows.Count; i++)
                Assert.Equal(rows[i]["FAMILY"], grid.Rows[i].Cells["FAMILY"].Value);
        }

        [Fact]
        public void FindLandsOnTheFirstMatch()
        {
            Search("Попов", "buttonSearch");
            Assert.Equal(7, grid.CurrentRow.Index);

            search.comboBoxText.SelectedIndex = 3;
            Search("1985", "buttonSearch");
            Assert.Equal(6, grid.CurrentRow.Index);
        }

        [Fact]
        public void NewTextDropsTheMatchesOfTheOldText()
        {
            Search("Иван", "buttonSearch", "buttonSearchNext");
            Assert.Equal(3, grid.CurrentRow.Index);

            // Pressing only Next with the new text lands on its first match, 7, which shows that
            // the matches of "Иван" were dropped.
            Search("Попов", "buttonSearchNext");
            Assert.Equal(7, grid.CurrentRow.Index);
        }

        [Fact]
        public void NoMatchOfNewTextOnTheSearchedSideSaysNotFound()
        {
            foreach (var (text, button) in new[] { ("Попов", "buttonSearchPrevious"), ("Сидоров", "buttonSearchNext") })
            {
                // "ов" followed by three Next presses puts the current row at 3 before each case.
                Search("ов", "buttonSearch", "buttonSearchNext", "buttonSearchNext", "buttonSearchNext");
                Assert.Equal(3, grid.CurrentRow.Index);

                // Exactly one dialog appears, and the current row stays at 3.
                Assert.Equal(1, CloseMessageBoxes(() => Search(text, button)));
                Assert.Equal(3, grid.CurrentRow.Index);
            }
        }

        [Fact]
        public void NextFromTheLastMatchSaysTheSearchIsOver()
        {
            Search("Петров", "buttonSearch", "buttonSearchNext");
            Search("Иван", "buttonSearchPrevious");
            Assert.Equal(8, grid.CurrentRow.Index);

            // Next from row 8, the last match, shows one dialog and leaves the row unchanged.
            Assert.Equal(1, CloseMessageBoxes(() => Search("Иван", "buttonSearchNext")));
            Assert.Equal(8, grid.CurrentRow.Index);
        }

        [Fact]
        public void PreviousAfterSortingSearchesTheNewOrder()
        {
            search.comboBoxText.SelectedIndex = 3;
            Search("1985", "buttonSearchNext");
            Assert.Equal(6, grid.CurrentRow.Index);

            // Sorting reorders the view, so the result is checked by family name because indexes
            // change with the order. The dialog count is ignored here.
            grid.Sort(grid.Columns["FAMILY"], ListSortDirection.Ascending);
            CloseMessageBoxes(() => Search("1985", "buttonSearchPrevious"));
            Assert.Equal("Иванченко", grid.CurrentRow.Cells["FAMILY"].Value);
        }

        [Fact]
        public void SearchBarPutsTheCursorInItsTextBoxWhenItLoads()
        {
            Form host = new Form();
            // A second TextBox takes focus first, so the bar must move focus to its own box when
            // it loads.
            host.Controls.Add(new TextBox());
            host.Show();
            Application.DoEvents();

            SearchControl bar = new SearchControl();
            host.Controls.Add(bar);
            Application.DoEvents();
            Assert.True(bar.textBoxSearch.Focused);
        }

        [Fact]
        public void PreviewShowsPageOne()
        {
            PressToolButton("toolStripButtonProsmotr");

            // Single also asserts that exactly one preview window is open.
            ProsmotrForm prosmotr = Application.OpenForms.OfType<ProsmotrForm>().Single();
            Assert.Equal("Страница 1", prosmotr.printPreviewControl1.Document.DocumentName);
        }

        [Fact]
        public void PrintedPageHasTheValuesWithoutTheCaptions()
        {
            // Sets the static person field that DrawPage's rendering reads.
            PressToolButton("toolStripButtonProsmotr");
            Bitmap withCaptions = DrawPage(true);
            Bitmap valuesOnly = DrawPage(false);

            int captionPixels = 0;
            for (int x = 0; x < withCaptions.Width; x++)
                for (int y = 0; y < withCaptions.Height; y++)
                {
                    // A red value below 128 counts as ink. Every inked pixel of the values-only
                    // page must also be inked on the page with captions, and the extra inked
                    // pixels are counted as caption pixels.
                    bool inked = withCaptions.GetPixel(x, y).R < 128;
                    if (valuesOnly.GetPixel(x, y).R < 128)
                        Assert.True(inked);
                    else if (inked)
                        captionPixels++;
                }
            Assert.True(captionPixels > 0);
        }

        private static Bitmap DrawPage(bool preview)
        {
            Bitmap page = new Bitmap(600, 300);
            using (Graphics graphics = Graphics.FromImage(page))
            {
                graphics.Clear(Color.White);
                Rectangle bounds = new Rectangle(0, 0, page.Width, page.Height);
                FIOForm.preview = preview;
                // The handler uses only e.Graphics, so a null sender and null page settings are
                // enough.
                FIOForm.document_PrintPage(null, new PrintPageEventArgs(graphics, bounds, bounds, null));
            }
            return page;
        }
    }
}
