/*
 * Lists the persons read from Persons.xml in a read-only grid that is bound through a DataView,
 * and hands the grid, table and view to the search bar. The preview button stores the grid's
 * current row in the static person field, sets the static preview flag and builds a PrintDocument
 * whose PrintPage handler draws that person; ProsmotrForm then shows it. Both static fields are
 * read only when a page is rendered, so they must be set first. Tests set them directly to draw
 * pages without a window.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace FillForm
{
    /// <summary>
    /// Главное окно: список лиц из Persons.xml, панель поиска и просмотр заполненной страницы.
    /// </summary>
    public class FIOForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButtonPoisk;
        private System.Windows.Forms.ToolStripButton toolStripButtonProsmotr;
        private FillForm.SearchControl searchControl1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn FAMILY;
        private System.Windows.Forms.DataGridViewTextBoxColumn NAME;
        private System.Windows.Forms.DataGridViewTextBoxColumn GRAZHD;
        private System.Windows.Forms.DataGridViewTextBoxColumn GEBORENYAR;
        /// <summary>
        /// Holds table "Person", whose int ID is the primary key and allows no nulls, and whose
        /// GEBORENYAR is an int. ReadXml places the file's rows into this table by these names.
        /// </summary>
        private System.Data.DataSet dataSetPersons;
        private System.Data.DataTable dataTablePersons;
        private System.Data.DataColumn dataColumnID;
        private System.Data.DataColumn dataColumnFamily;
        private System.Data.DataColumn dataColumnName;
        private System.Data.DataColumn dataColumnGrazhd;
        private System.Data.DataColumn dataColumnGeborenyar;
        /// <summary>
        /// This view is the grid's data source, so sorting the grid reorders the view and not the
        /// table; row indexes therefore follow the view's order.
        /// </summary>
        private System.Data.DataView dataViewPersons;

        /// <summary>
        /// true, когда страница рисуется для окна просмотра (с подписями бланка);
        /// false при печати на готовый бланк (только значения).
        /// </summary>
        public static bool preview;
        /// <summary>
        /// Лицо, выбранное для просмотра и печати.
        /// </summary>
        private static DataRowView person;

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
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonPoisk = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonProsmotr = new System.Windows.Forms.ToolStripButton();
            this.searchControl1 = new FillForm.SearchControl();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.FAMILY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GRAZHD = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GEBORENYAR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataSetPersons = new System.Data.DataSet();
            this.dataTablePersons = new System.Data.DataTable();
            this.dataColumnID = new System.Data.DataColumn();
            this.dataColumnFamily = new System.Data.DataColumn();
            this.dataColumnName = new System.Data.DataColumn();
            this.dataColumnGrazhd = new System.Data.DataColumn();
            this.dataColumnGeborenyar = new System.Data.DataColumn();
            this.dataViewPersons = new System.Data.DataView();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetPersons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTablePersons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataViewPersons)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonPoisk,
            this.toolStripButtonProsmotr});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(640, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonPoisk
            // 
            this.toolStripButtonPoisk.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonPoisk.Name = "toolStripButtonPoisk";
            this.toolStripButtonPoisk.Text = "Поиск";
            this.toolStripButtonPoisk.Click += new System.EventHandler(this.toolStripButtonPoisk_Click);
            // 
            // toolStripButtonProsmotr
            // 
            this.toolStripButtonProsmotr.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonProsmotr.Name = "toolStripButtonProsmotr";
            this.toolStripButtonProsmotr.Text = "Просмотр";
            this.toolStripButtonProsmotr.Click += new System.EventHandler(this.toolStripButtonProsmotr_Click);
            // 
            // searchControl1
            // 
            this.searchControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.searchControl1.Location = new System.Drawing.Point(0, 25);
            this.searchControl1.Name = "searchControl1";
            this.searchControl1.Size = new System.Drawing.Size(640, 70);
            this.searchControl1.TabIndex = 1;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.FAMILY,
            this.NAME,
            this.GRAZHD,
            this.GEBORENYAR});
            this.dataGridView1.DataSource = this.dataViewPersons;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 95);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(640, 305);
            this.dataGridView1.TabIndex = 2;
            // 
            // FAMILY
            // 
            this.FAMILY.DataPropertyName = "FAMILY";
            this.FAMILY.HeaderText = "Фамилия";
            this.FAMILY.Name = "FAMILY";
            // 
            // NAME
            // 
            this.NAME.DataPropertyName = "NAME";
            this.NAME.HeaderText = "Имя";
            this.NAME.Name = "NAME";
            // 
            // GRAZHD
            // 
            this.GRAZHD.DataPropertyName = "GRAZHD";
            this.GRAZHD.HeaderText = "Гражданство";
            this.GRAZHD.Name = "GRAZHD";
            // 
            // GEBORENYAR
            // 
            this.GEBORENYAR.DataPropertyName = "GEBORENYAR";
            this.GEBORENYAR.HeaderText = "Год рождения";
            this.GEBORENYAR.Name = "GEBORENYAR";
            // 
            // dataSetPersons
            // 
            this.dataSetPersons.DataSetName = "Persons";
            this.dataSetPersons.Tables.AddRange(new System.Data.DataTable[] {
            this.dataTablePersons});
            // 
            // dataTablePersons
            // 
            this.dataTablePersons.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumnID,
            this.dataColumnFamily,
            this.dataColumnName,
            this.dataColumnGrazhd,
            this.dataColumnGeborenyar});
            this.dataTablePersons.PrimaryKey = new System.Data.DataColumn[] {
            this.dataColumnID};
            this.dataTablePersons.TableName = "Person";
            // 
            // dataColumnID
            // 
            this.dataColumnID.AllowDBNull = false;
            this.dataColumnID.ColumnName = "ID";
            this.dataColumnID.DataType = typeof(int);
            // 
            // dataColumnFamily
            // 
            this.dataColumnFamily.ColumnName = "FAMILY";
            // 
            // dataColumnName
            // 
            this.dataColumnName.ColumnName = "NAME";
            // 
            // dataColumnGrazhd
            // 
            this.dataColumnGrazhd.ColumnName = "GRAZHD";
            // 
            // dataColumnGeborenyar
            // 
            this.dataColumnGeborenyar.ColumnName = "GEBORENYAR";
            this.dataColumnGeborenyar.DataType = typeof(int);
            // 
            // dataViewPersons
            // 
            this.dataViewPersons.Table = this.dataTablePersons;
            // 
            // FIOForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 400);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.searchControl1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "FIOForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Список лиц";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetPersons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTablePersons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataViewPersons)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public FIOForm()
        {
            InitializeComponent();
            // Данные читаются до создания окна: тогда у таблицы сразу есть текущая строка (под Mono
            // её нет, если строки приходят после привязки), и Просмотр работает сразу после запуска.
            dataSetPersons.ReadXml(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Persons.xml"));

            searchControl1.DataGridViewForSearch = dataGridView1;
            searchControl1.tableForSearch = dataTablePersons;
            searchControl1.viewForSearch = dataViewPersons;
            // loading() is called only after all three references above have been set.
            searchControl1.loading();
        }

        private void toolStripButtonPoisk_Click(object sender, EventArgs e)
        {
            searchControl1.Show();
            // Focus is called after Show because a hidden control cannot take focus.
            searchControl1.textBoxSearch.Focus();
        }

        /// <summary>
        /// ProsmotrForm печатает только документ с именем "Страница 1".
        /// </summary>
        private void toolStripButtonProsmotr_Click(object sender, EventArgs e)
        {
            // DataBoundItem is the view's row, so after a sort it is still the row the user sees
            // selected.
            person = (DataRowView)dataGridView1.CurrentRow.DataBoundItem;
            preview = true;
            PrintDocument document = new PrintDocument();
            document.DocumentName = "Страница 1";
            // The static handler reads person and preview each time a page is rendered, not at
            // this point.
            document.PrintPage += new PrintPageEventHandler(document_PrintPage);
            ProsmotrForm prosmotrForm = new ProsmotrForm();
            prosmotrForm.printPreviewControl1.Document = document;
            prosmotrForm.Show();
        }

        /// <summary>
        /// Рисует поля лица на странице. Значения стоят на одних и тех же местах; подписи бланка
        /// рисуются рядом с ними только для просмотра.
        /// </summary>
        public static void document_PrintPage(object sender, PrintPageEventArgs e)
        {
            // These are parallel arrays: index i pairs a caption with its column, so a new field
            // must go into both at the same position.
            string[] captions = { "Фамилия:", "Имя:", "Гражданство:", "Год рождения:" };
            string[] columns = { "FAMILY", "NAME", "GRAZHD", "GEBORENYAR" };
            using (Font font = new Font("Arial", 12))
            {
                for (int i = 0; i < columns.Length; i++)
                {
                    // Rows are 40 units apart starting at 100, so i = 0 is drawn at 100 and i = 3
                    // at 220.
                    float y = 100 + i * 40;
                    if (preview)
                    {
                        e.Graphics.DrawString(captions[i], font, Brushes.Black, 100, y);
                    }
                    // Values stay at x 300 whether or not captions are drawn at x 100, so the
                    // printed page and the preview line up. A DBNull value prints as empty text.
                    e.Graphics.DrawString(person[columns[i]].ToString(), font, Brushes.Black, 300, y);
                }
            }
        }
    }
}
