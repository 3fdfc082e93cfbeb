/*
 * Provides a find bar for a DataGridView: the user types text and picks a column, and Find, Next
 * and Previous move the grid's current cell to matching rows. The owner assigns
 * DataGridViewForSearch, tableForSearch and viewForSearch, then calls loading(). Each search
 * selects matches with DataTable.Select in the view's sort order and locates them in a sorted copy
 * of the view, keyed by ID, whose row positions are taken as grid row indices. rowSelect, it,
 * rowCount, findFirst and saveCurrentCell carry the cursor between presses; new text, a new column
 * or a grid sort resets it.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;


namespace FillForm
{
    public class SearchControl : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonSearchPrevious;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonSearchNext;
        private System.Windows.Forms.Button buttonSearch;
        public System.Windows.Forms.TextBox textBoxSearch;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Lists the header texts of the searchable columns; its index is kept equal to
        /// comboBoxColName's, which holds the column names used in the filters.
        /// </summary>
        public System.Windows.Forms.ComboBox comboBoxText;
        public System.Windows.Forms.ComboBox comboBoxColName;
        private System.Windows.Forms.DataGridView dataGridViewForSearch;
        /// <summary>
        /// Table the matches are selected from; its first column must hold the ID values, because a
        /// match's first field is looked up in the ID key of sortTable.
        /// </summary>
        public DataTable tableForSearch;
        /// <summary>
        /// Supplies the sort order for the matches and, through ToTable, the row order that is
        /// taken to be the grid's own.
        /// </summary>
        public DataView viewForSearch;
        /// <summary>
        /// Copy of the view rebuilt on each fresh search, keyed by ID so a match's position in it
        /// can be read with IndexOf.
        /// </summary>
        private DataTable sortTable = new DataTable();
        private DataRow[] rowSelect;
        /// <summary>
        /// True after Next or Previous has highlighted a match; together with saveCurrentCell it
        /// lets the next press reuse rowSelect and it instead of querying again.
        /// </summary>
        private bool findFirst = false;
        /// <summary>
        /// After a Next hit this is one past the highlighted match, after a Previous hit it is that
        /// match's index; both methods step over the current row when it is the match they would
        /// show, so the cursor works in either direction.
        /// </summary>
        private int it;
        /// <summary>
        /// Counts down as findNext passes matches and up as findPrevious steps back; both treat
        /// zero as nothing left to show.
        /// </summary>
        private int rowCount;
        public bool exchange = false;
        /// <summary>
        /// Grid row index highlighted by the last Next or Previous hit, -1 before any; if the user
        /// moves the current row elsewhere, the cursor is rebuilt.
        /// </summary>
        private int saveCurrentCell = -1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboBoxText = new System.Windows.Forms.ComboBox();
            this.comboBoxColName = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonSearchPrevious = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonSearchNext = new System.Windows.Forms.Button();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.textBoxSearch = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboBoxText);
            this.groupBox1.Controls.Add(this.comboBoxColName);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.buttonSearchPrevious);
            this.groupBox1.Controls.Add(this.buttonCancel);
            this.groupBox1.Controls.Add(this.buttonSearchNext);
            this.groupBox1.Controls.Add(this.buttonSearch);
            this.groupBox1.Controls.Add(this.textBoxSearch);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(630, 70);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // comboBoxText
            // 
            this.comboBoxText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxText.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxText.FormattingEnabled = true;
            this.comboBoxText.Location = new System.Drawing.Point(359, 13);
            this.comboBoxText.Name = "comboBoxText";
            this.comboBoxText.Size = new System.Drawing.Size(253, 21);
            this.comboBoxText.TabIndex = 55;
            this.comboBoxText.SelectedIndexChanged += new System.EventHandler(this.comboBoxText_SelectedIndexChanged);
            // 
            // comboBoxColName
            // 
            this.comboBoxColName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxColName.FormattingEnabled = true;
            this.comboBoxColName.Location = new System.Drawing.Point(-118, 39);
            this.comboBoxColName.Name = "comboBoxColName";
            this.comboBoxColName.Size = new System.Drawing.Size(69, 21);
            this.comboBoxColName.TabIndex = 53;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(270, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(83, 13);
            this.label2.TabIndex = 52;
            this.label2.Text = "Искать в поле:";
            // 
            // buttonSearchPrevious
            // 
            this.buttonSearchPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSearchPrevious.Location = new System.Drawing.Point(462, 40);
            this.buttonSearchPrevious.Name = "buttonSearchPrevious";
            this.buttonSearchPrevious.Size = new System.Drawing.Size(85, 21);
            this.buttonSearchPrevious.TabIndex = 48;
            this.buttonSearchPrevious.Text = "Предыдущее";
            this.buttonSearchPrevious.UseVisualStyleBackColor = true;
            this.buttonSearchPrevious.Click += new System.EventHandler(this.buttonSearchPrevious_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point(553, 40);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(59, 21);
            this.buttonCancel.TabIndex = 45;
            this.buttonCancel.Text = "Скрыть";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonSearchNext
            // 
            this.buttonSearchNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSearchNext.Location = new System.Drawing.Point(376, 40);
            this.buttonSearchNext.Name = "buttonSearchNext";
            this.buttonSearchNext.Size = new System.Drawing.Size(80, 21);
            this.buttonSearchNext.TabIndex = 44;
            this.buttonSearchNext.Text = "Следующее";
            this.buttonSearchNext.UseVisualStyleBackColor = true;
            this.buttonSearchNext.Click += new System.EventHandler(this.buttonSearchNext_Click);
            // 
            // buttonSearch
            // 
            this.buttonSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSearch.Location = new System.Drawing.Point(314, 40);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(58, 21);
            this.buttonSearch.TabIndex = 43;
            this.buttonSearch.Text = "Найти";
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // textBoxSearch
            // 
            this.textBoxSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSearch.Location = new System.Drawing.Point(54, 13);
            this.textBoxSearch.Name = "textBoxSearch";
            this.textBoxSearch.Size = new System.Drawing.Size(193, 20);
            this.textBoxSearch.TabIndex = 42;
            this.textBoxSearch.TextChanged += new System.EventHandler(this.textBoxSearch_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 13);
            this.label1.TabIndex = 39;
            this.label1.Text = "Найти:";
            // 
            // SearchControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.MinimumSize = new System.Drawing.Size(630, 70);
            this.Name = "SearchControl";
            this.Size = new System.Drawing.Size(630, 70);
            this.Load += new System.EventHandler(this.SearchControl_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public SearchControl()
        {
            InitializeComponent();
        }

        # region Поиск
        /// <summary>
        /// The grid must show viewForSearch's rows in the same order, since positions in
        /// viewForSearch.ToTable() are used as its row indices.
        /// </summary>
        public DataGridView DataGridViewForSearch
        {
            get
            { return dataGridViewForSearch; }
            set
            { dataGridViewForSearch = value; }
        }

        /// <summary>
        /// Run once after the grid and data are assigned: only columns named FAMILY, NAME, GRAZHD
        /// and GEBORENYAR are offered, in grid order, and at least one must exist or setting
        /// SelectedIndex to 0 throws. A second call would add the items and handlers again.
        /// </summary>
        public void loading()
        {
            foreach (DataGridViewColumn col in dataGridViewForSearch.Columns)
            {
                if (col.Name.Equals("FAMILY") || col.Name.Equals("NAME") || col.Name.Equals("GRAZHD") || col.Name.Equals("GEBORENYAR"))
                {
                    comboBoxText.Items.Add(col.HeaderText);
                    comboBoxColName.Items.Add(col.Name);
                }
            }
            comboBoxColName.SelectedIndex = 0;
            // Set after comboBoxColName so the SelectedIndexChanged handler copies index 0 across
            // and clears findFirst.
            comboBoxText.SelectedIndex = 0;
            buttonSearch.Enabled = false;
            buttonSearchNext.Enabled = false;
            buttonSearchPrevious.Enabled = false;
            comboBoxColName.Hide();

            foreach (Control ctrl in groupBox1.Controls)
                ctrl.KeyDown += new KeyEventHandler(cont_KeyDown);
            dataGridViewForSearch.Sorted += new EventHandler(dataGridViewForSearch_Sorted);
            // The bar starts hidden; the owner shows it, and Escape in any of its controls or
            // buttonCancel hides it again.
            this.Hide();
        }

        /// <summary>
        /// Keeps the hidden name list on the same index as the header list and makes Next/Previous
        /// query again for the new column.
        /// </summary>
        private void comboBoxText_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBoxColName.SelectedIndex = comboBoxText.SelectedIndex;
            findFirst = false;
        }

        private void dataGridViewForSearch_Sorted(object sender, EventArgs e)
        {
            // Another sort moves the rows, so the matches of the last press no longer fit the grid.
            findFirst = false;
        }

        private void SearchControl_Load(object sender, EventArgs e)
        {
            textBoxSearch.Focus();
        }

        private void cont_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Hide();
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        private void textBoxSearch_TextChanged(object sender, EventArgs e)
        {
            // The search buttons are enabled only while the text is not blank. New text also
            // drops the Next/Previous state.
            findFirst = false;
            if (textBoxSearch.Text.Trim().Equals(""))
            {
                buttonSearch.Enabled = false;
                buttonSearchPrevious.Enabled = false;
                buttonSearchNext.Enabled = false;
                return;
            }
            else
            {
                buttonSearch.Enabled = true;
                buttonSearchNext.Enabled = true;
                buttonSearchPrevious.Enabled = true;
            }
        }

        /// <summary>
        /// The GEBORENYAR column is searched for an exact integer, every other column for a
        /// substring; comboBoxColName must have a selection here.
        /// </summary>
        private void buttonSearch_Click(object sender, EventArgs e)
        {
            if (!comboBoxColName.SelectedItem.ToString().Equals("GEBORENYAR"))
            {
                find("String");
            }
            else
            {
                find("int");
            }
        }

        /// <summary>
        /// Returns whether the trimmed text parses as the given type: "1985" passes for "int" and
        /// "19a5" fails; "String", like any name other than "int" and "double", always passes.
        /// </summary>
        private bool checkType(String type)
        {
            bool valid = false;
            if (type.Equals("double"))
            {//определяем, является ли записанное в текстбокс значением в соостветствующем типе данных
                double temp;
                valid = double.TryParse(textBoxSearch.Text.Trim(), out temp);
            }
            else
                if (type.Equals("int"))
                {
                    int temp;
                    valid = int.TryParse(textBoxSearch.Text.Trim(), out temp);
                }
                else
                {
                    valid = true;
                }
            return valid;
        }

        /// <summary>
        /// Highlights the topmost match without touching it, rowCount or saveCurrentCell, so a
        /// later Next or Previous builds its own cursor.
        /// </summary>
        private void find(String type)
        {
            if (checkType(type))
            {
                // Passing the view's sort string orders the matches the way the grid shows them,
                // so rowSelect[0] is the topmost match.
                string sort = viewForSearch.Sort;
                
                if (type.Equals("int") || type.Equals("double"))
                {
                    // Numeric search compares for equality; the text already passed the int parse
                    // check, so it goes into the filter as it stands.
                    rowSelect = tableForSearch.Select(comboBoxColName.SelectedItem + " = '" + textBoxSearch.Text.Trim() + "'", sort);//отбор компонентов по поиску 
                }
                else
                {
                    // Quotes are doubled for the filter syntax, so ab'c becomes 'ab''c' inside
                    // LIKE '%...%', which matches the text anywhere in the field.
                    rowSelect = tableForSearch.Select(comboBoxColName.SelectedItem + " LIKE '%" + textBoxSearch.Text.Trim().Replace("'", "''") + "%'", sort);//отбор компонентов по поиску 
                }

                rowCount = rowSelect.Length;//количество выбранных элементов

                // ToTable copies the view's rows in view order, so a row's index in sortTable is
                // its row index in the grid.
                sortTable = viewForSearch.ToTable();//сортрованная копия таблицы tableForSearch

                // Makes Rows.Find work on ID; the ID values must be unique.
                sortTable.PrimaryKey = new DataColumn[] { sortTable.Columns["ID"] };

                if (rowCount != 0)
                {
                    clear();
                    // The match's first field is used as its ID to find the same row in the sorted
                    // copy.
                    DataRow row = sortTable.Rows.Find(rowSelect[0][0]);
                    DataGridViewRow rowGrid = dataGridViewForSearch.Rows[sortTable.Rows.IndexOf(row)];//получаем позицию строки в гриде
                    // Setting CurrentCell to the searched column's cell also scrolls the grid to
                    // that row.
                    dataGridViewForSearch.CurrentCell = rowGrid.Cells[comboBoxColName.SelectedItem.ToString()];//перемещаемся к искомой строке
                    rowGrid.Selected = true;//обозначаем выбранную строку
                }
                else
                {
                    MessageBox.Show("Параметр не найден!");
                }
            }
            else
            {
                if (type.Equals("double"))
                    MessageBox.Show("Значение должно быть числом!");
                else
                    MessageBox.Show("Значение должно быть целым числом!");
            }
        }

        /// <summary>
        /// Deselects every selected grid row so only the new match stays highlighted.
        /// </summary>
        private void clear()
        {
            DataGridViewSelectedRowCollection rows = dataGridViewForSearch.SelectedRows;
            for (int j = 0; j < rows.Count; j++)
            {
                rows[j].Selected = false;
            }
        }



        private void buttonSearchNext_Click(object sender, EventArgs e)
        {
            if (!comboBoxColName.SelectedItem.ToString().Equals("GEBORENYAR"))
            {
                findNext("String");
            }
            else
            {
                findNext("int");
            }

        }

        /// <summary>
        /// Moves to the nearest match at or below the current grid row; the grid must have a
        /// current row. With matches in rows 3, 7 and 12 and current row 5, the first press picks
        /// it = 1 and highlights row 7, the next highlights row 12, and the third reports the
        /// search finished because it equals 3.
        /// </summary>
        private void findNext(String type)
        {
            if (checkType(type))
            {
                if (!findFirst || saveCurrentCell != dataGridViewForSearch.CurrentRow.Index)
                {
                    string sort = viewForSearch.Sort;

                    if (type.Equals("int") || type.Equals("double"))
                    {
                        rowSelect = tableForSearch.Select(comboBoxColName.SelectedItem + " = '" + textBoxSearch.Text.Trim() + "'", sort);//отбор компонентов по поиску 
                    }
                    else
                    {
                        rowSelect = tableForSearch.Select(comboBoxColName.SelectedItem + " LIKE '%" + textBoxSearch.Text.Trim().Replace("'", "''") + "%'", sort);//отбор компонентов по поиску 
                    }

                    rowCount = rowSelect.Length;//количество выбранных элементов
                    it = 0;

                    sortTable = viewForSearch.ToTable();//сортрованная копия таблицы tableForSearch
                    sortTable.PrimaryKey = new DataColumn[] { sortTable.Columns["ID"] };

                    if (rowCount != 0)
                    {
                        // Picks the match with the smallest grid index at or after the current
                        // row; if none qualifies, it stays 0 and the check below reports no match.
                        int min = 100000;
                        for (int i = 0; i < rowCount; i++)
                        {
                            DataRow row = sortTable.Rows.Find(rowSelect[i][0]);
                            if (sortTable.Rows.IndexOf(row) >= dataGridViewForSearch.CurrentRow.Index)
                            {
                                if (min > sortTable.Rows.IndexOf(row))
                                {
                                    min = sortTable.Rows.IndexOf(row);
                                    it = i;
                                }
                            }
                        }
                    }
                }
                if ((it == rowSelect.Length) && (rowCount == 1))
                {
                    rowCount--;
                }

                if (it == rowSelect.Length)
                {
                    MessageBox.Show("Поиск завершен!");
                }
                else
                {
                    // If the chosen match is the current row and already highlighted, for example
                    // right after Find, skip it so the press moves on to the following match.
                    if (rowCount != 0 && sortTable.Rows.IndexOf(sortTable.Rows.Find(rowSelect[it][0])) == dataGridViewForSearch.CurrentRow.Index && dataGridViewForSearch.CurrentRow.Selected)
                    {
                        it++;
                        rowCount--;
                    }

                    if (it != rowSelect.Length)
                    {
                        if (sortTable.Rows.IndexOf(sortTable.Rows.Find(rowSelect[it][0])) >= dataGridViewForSearch.CurrentRow.Index)
                        {
                            clear();
                            DataGridViewRow rowGrid = dataGridViewForSearch.Rows[sortTable.Rows.IndexOf(sortTable.Rows.Find(rowSelect[it][0]))];
                            dataGridViewForSearch.CurrentCell = rowGrid.Cells[comboBoxColName.SelectedItem.ToString()];
                            rowGrid.Selected = true;
                            findFirst = true;
                            it++;
                            rowCount--;
                            saveCurrentCell = dataGridViewForSearch.CurrentRow.Index;
                        }
                        else
                        {
                            MessageBox.Show("Параметр не найден!");
                        }
                    }
                    else
                    {
                        // All matches passed: the message says finished if something was
                        // highlighted before, not found otherwise.
                        if (findFirst)
                            MessageBox.Show("Поиск завершен!");
                        else
                            MessageBox.Show("Параметр не найден!");
                    }
                }
            }
            else
            {
                if (type.Equals("double"))
                    MessageBox.Show("Значение должно быть числом!");
                else
                    MessageBox.Show("Значение должно быть целым числом!");
            }
        }

        /// <summary>
        /// Mirror of findNext toward the top: it moves to the nearest match at or above the current
        /// row, with it holding one past that match so it == 0 means none was found.
        /// </summary>
        private void findPrevious(String type)
        {
            if (checkType(type))
            {
                if (!findFirst || saveCurrentCell != dataGridViewForSearch.CurrentRow.Index)
                {
                    string sort = viewForSearch.Sort;

                    if (type.Equals("int") || type.Equals("double"))
                    {
                        rowSelect = tableForSearch.Select(comboBoxColName.SelectedItem + " = '" + textBoxSearch.Text.Trim() + "'", sort);//отбор компонентов по поиску 
                    }
                    else
                    {
                        rowSelect = tableForSearch.Select(comboBoxColName.SelectedItem + " LIKE '%" + textBoxSearch.Text.Trim().Replace("'", "''") + "%'", sort);//отбор компонентов по поиску 
                    }

                    rowCount = rowSelect.Length;//количество выбранных элементов
                    it = 0;

                    sortTable = viewForSearch.ToTable();//сортрованная копия таблицы tableForSearch

                    sortTable.PrimaryKey = new DataColumn[] { sortTable.Columns["ID"] };
                    if (rowCount != 0)
                    {
                        // max starts at 0 and the test is strict, so a match in grid row 0 never
                        // sets it here; that case falls to the it == 0 branch below.
                        int max = 0;
                        for (int i = 0; i < rowCount; i++)
                        {
                            DataRow row = sortTable.Rows.Find(rowSelect[i][0]);
                            if (sortTable.Rows.IndexOf(row) <= dataGridViewForSearch.CurrentRow.Index)
                            {
                                if (max < sortTable.Rows.IndexOf(row))
                                {
                                    max = sortTable.Rows.IndexOf(row);
                                    it = i + 1;
                                }
                            }
                        }
                    }
                }
                // Steps back over the current row when it is the highlighted match, so after Next
                // has shown row 7 of matches 3, 7 and 12, this press goes to row 3.
                if (it != 0 && sortTable.Rows.IndexOf(sortTable.Rows.Find(rowSelect[it - 1][0])) == dataGridViewForSearch.CurrentRow.Index && dataGridViewForSearch.CurrentRow.Selected)
                {
                    it--;
                    rowCount++;
                }

                if (rowCount != 0)
                {
                    if (it != 0)
                    {
                        if (sortTable.Rows.IndexOf(sortTable.Rows.Find(rowSelect[it - 1][0])) <= dataGridViewForSearch.CurrentRow.Index)
                        {
                            clear();
                            DataGridViewRow rowGrid = dataGridViewForSearch.Rows[sortTable.Rows.IndexOf(sortTable.Rows.Find(rowSelect[it - 1][0]))];
                            dataGridViewForSearch.CurrentCell = rowGrid.Cells[comboBoxColName.SelectedItem.ToString()];
                            rowGrid.Selected = true;
                            findFirst = true;
                            it--;
                            rowCount++;
                            saveCurrentCell = dataGridViewForSearch.CurrentRow.Index;
                        }
                        else
                        {
                            MessageBox.Show("Параметр не найден!");
                        }
                    }
                    else
                    {
                        // Falls back to the first match if it lies strictly above the current row;
                        // this path leaves findFirst and the cursor unchanged.
                        if (sortTable.Rows.IndexOf(sortTable.Rows.Find(rowSelect[0][0])) < dataGridViewForSearch.CurrentRow.Index)
                        {
                            clear();
                            DataGridViewRow rowGrid = dataGridViewForSearch.Rows[sortTable.Rows.IndexOf(sortTable.Rows.Find(rowSelect[0][0]))];
                            dataGridViewForSearch.CurrentCell = rowGrid.Cells[comboBoxColName.SelectedItem.ToString()];
                            rowGrid.Selected = true;
                        }
                        else
                        {
                            MessageBox.Show("Параметр не найден!");
                        }
                    }
                }
                else
                {
                    if (findFirst)
                        MessageBox.Show("Поиск завершен!");
                    else
                        MessageBox.Show("Параметр не найден!");
                }
            }
            else
            {
                if(type.Equals("double"))
                    MessageBox.Show("Значение должно быть числом!");
                else
                    MessageBox.Show("Значение должно быть целым числом!");
            }
        }
        #endregion 

        private void buttonSearchPrevious_Click(object sender, EventArgs e)
        {
            if (!comboBoxColName.SelectedItem.ToString().Equals("GEBORENYAR"))
            {
                findPrevious("String");
            }
            else
            {
                findPrevious("int");
            }
        }
    }
}
