using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dashboard
{
    /// <summary>
    /// One day of the dashboard: the date, the day's sales (total and count of valid notes) and,
    /// in dgv_turnos, the till shifts of the day (operator and times), filled through Turnos.
    /// </summary>
    public class CardDia : UserControl
    {
        public Label lblDia;
        public Label lblVendas;
        public DataGridView dgv_turnos;
        public Turnos turnos;

        public CardDia()
        {
            InitializeComponent();
            turnos = new Turnos(this);
        }

        private void InitializeComponent()
        {
            lblDia = new Label { Dock = DockStyle.Top, Height = 22, Font = new Font(Font, FontStyle.Bold), TextAlign = ContentAlignment.MiddleLeft };
            lblVendas = new Label { Dock = DockStyle.Top, Height = 20, TextAlign = ContentAlignment.MiddleLeft };
            dgv_turnos = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                BackgroundColor = Color.White
            };
            dgv_turnos.Columns.Add("Operador", "Operador");
            dgv_turnos.Columns.Add("Horario", "Horário");
            Controls.Add(dgv_turnos);
            Controls.Add(lblVendas);
            Controls.Add(lblDia);
            BorderStyle = BorderStyle.FixedSingle;
            Size = new Size(300, 200);
            Margin = new Padding(6);
        }

        /// <summary>Shows the day and its sales figures.</summary>
        public void Mostrar(DateTime dia, decimal valorVendas, int qtdeVendas)
        {
            lblDia.Text = dia.ToString("dddd, dd/MM/yyyy");
            lblVendas.Text = "Vendas: " + valorVendas.ToString("C2") + " (" + qtdeVendas + " cupons)";
        }
    }
}
