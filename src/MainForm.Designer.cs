namespace aproxim
{
    partial class MainForm
    {
        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.listFunctions = new System.Windows.Forms.ListBox();
            this.labelN = new System.Windows.Forms.Label();
            this.numericN = new System.Windows.Forms.NumericUpDown();
            this.buttonOpen = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCalculate = new System.Windows.Forms.Button();
            this.buttonEpsilon = new System.Windows.Forms.Button();
            this.textResult = new System.Windows.Forms.TextBox();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericN)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView
            // 
            this.dataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Location = new System.Drawing.Point(12, 12);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.Size = new System.Drawing.Size(340, 420);
            this.dataGridView.TabIndex = 0;
            this.dataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellValueChanged);
            // 
            // listFunctions
            // 
            this.listFunctions.FormattingEnabled = true;
            this.listFunctions.Items.AddRange(new object[] {
            "1. y = a·x + b",
            "2. y = a/x + b",
            "3. y = b·x^a",
            "4. y = 10^(b + a·x)",
            "5. y = e^(a·x + b)",
            "6. y = b·e^(a·x)",
            "7. y = b·a^x",
            "8. y = b + a·lg|x|",
            "9. y = b + a·ln|x|",
            "10. y = x/(a·x + b)",
            "11. y = b·x/(a + x)",
            "12. y = 1/(b + a·x)",
            "13. y = b·10^(a·x)",
            "14. y = 1/(b + a·e^(-x))",
            "15. y = b/(a + x)",
            "16. y = b·e^(a/x)",
            "17. y = b·10^(a/x)",
            "18. y = b + a·x^n",
            "19. y = c0 + c1·x + … + cn·x^n",
            "20. y = a·x^b·e^(c·x)"});
            this.listFunctions.Location = new System.Drawing.Point(364, 12);
            this.listFunctions.Name = "listFunctions";
            this.listFunctions.Size = new System.Drawing.Size(240, 264);
            this.listFunctions.TabIndex = 1;
            // 
            // labelN
            // 
            this.labelN.AutoSize = true;
            this.labelN.Location = new System.Drawing.Point(364, 290);
            this.labelN.Name = "labelN";
            this.labelN.Size = new System.Drawing.Size(16, 13);
            this.labelN.TabIndex = 2;
            this.labelN.Text = "n:";
            // 
            // numericN
            // 
            this.numericN.Location = new System.Drawing.Point(386, 288);
            this.numericN.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numericN.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
            this.numericN.Name = "numericN";
            this.numericN.Size = new System.Drawing.Size(60, 20);
            this.numericN.TabIndex = 3;
            this.numericN.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // buttonOpen
            // 
            this.buttonOpen.Location = new System.Drawing.Point(620, 12);
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new System.Drawing.Size(120, 23);
            this.buttonOpen.TabIndex = 4;
            this.buttonOpen.Text = "Открыть…";
            this.buttonOpen.UseVisualStyleBackColor = true;
            this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(620, 41);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(120, 23);
            this.buttonSave.TabIndex = 5;
            this.buttonSave.Text = "Сохранить…";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCalculate
            // 
            this.buttonCalculate.Location = new System.Drawing.Point(620, 80);
            this.buttonCalculate.Name = "buttonCalculate";
            this.buttonCalculate.Size = new System.Drawing.Size(120, 23);
            this.buttonCalculate.TabIndex = 6;
            this.buttonCalculate.Text = "Рассчитать";
            this.buttonCalculate.UseVisualStyleBackColor = true;
            this.buttonCalculate.Click += new System.EventHandler(this.buttonCalculate_Click);
            // 
            // buttonEpsilon
            // 
            this.buttonEpsilon.Location = new System.Drawing.Point(620, 109);
            this.buttonEpsilon.Name = "buttonEpsilon";
            this.buttonEpsilon.Size = new System.Drawing.Size(120, 23);
            this.buttonEpsilon.TabIndex = 7;
            this.buttonEpsilon.Text = "Метод ε";
            this.buttonEpsilon.UseVisualStyleBackColor = true;
            this.buttonEpsilon.Click += new System.EventHandler(this.buttonEpsilon_Click);
            // 
            // textResult
            // 
            this.textResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textResult.Location = new System.Drawing.Point(364, 318);
            this.textResult.Multiline = true;
            this.textResult.Name = "textResult";
            this.textResult.ReadOnly = true;
            this.textResult.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textResult.Size = new System.Drawing.Size(376, 114);
            this.textResult.TabIndex = 8;
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "Книга Excel (*.xlsx)|*.xlsx";
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "xlsx";
            this.saveFileDialog.Filter = "Книга Excel (*.xlsx)|*.xlsx";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(752, 444);
            this.Controls.Add(this.textResult);
            this.Controls.Add(this.buttonEpsilon);
            this.Controls.Add(this.buttonCalculate);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonOpen);
            this.Controls.Add(this.numericN);
            this.Controls.Add(this.labelN);
            this.Controls.Add(this.listFunctions);
            this.Controls.Add(this.dataGridView);
            this.Name = "MainForm";
            this.Text = "Аппроксимация";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericN)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.ListBox listFunctions;
        private System.Windows.Forms.Label labelN;
        private System.Windows.Forms.NumericUpDown numericN;
        private System.Windows.Forms.Button buttonOpen;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonCalculate;
        private System.Windows.Forms.Button buttonEpsilon;
        private System.Windows.Forms.TextBox textResult;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
    }
}
