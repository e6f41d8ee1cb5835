/*
 * Shows a month calendar in a fixed tool window that has no control box. Pressing Escape anywhere
 * disposes the form, because KeyPreview lets the form see keys before the focused control does.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FORMSPADRAO
{
    public class FrmCalendario : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.MonthCalendar monthCalendar1;

        private System.Windows.Forms.Button btnSair;

        public FrmCalendario()
        {
            InitializeComponent();
        }

        private void FrmCalendario_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                // The form is disposed directly instead of closed. With ControlBox off, this
                // keystroke is the keyboard route out.
                Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            monthCalendar1 = new System.Windows.Forms.MonthCalendar();
            btnSair = new System.Windows.Forms.Button();
            SuspendLayout();
            monthCalendar1.Location = new System.Drawing.Point(3, 7);
            monthCalendar1.Name = "monthCalendar1";
            monthCalendar1.TabIndex = 0;
            btnSair.Location = new System.Drawing.Point(56, 181);
            btnSair.Name = "btnSair";
            btnSair.Size = new System.Drawing.Size(104, 25);
            btnSair.TabIndex = 1;
            btnSair.Text = "Sair";
            btnSair.UseVisualStyleBackColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(232, 204);
            ControlBox = false;
            base.Controls.Add(btnSair);
            base.Controls.Add(monthCalendar1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            KeyPreview = true;
            base.Name = "FrmCalendario";
            base.KeyDown += new System.Windows.Forms.KeyEventHandler(FrmCalendario_KeyDown);
            ResumeLayout(performLayout: false);
        }
    }
}
