/*
 * Sets up the terminal's local configuration window. The constructor creates one ACBrLib component
 * each for NFe, CTe, MDFe, the POS printer and boletos. The Load handler fills every drop-down
 * list and then calls LoadConfig. The Salvar button hands off to SalvarConfig.
 */
using System;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Windows.Forms;

namespace FORMS
{
    /// <summary>
    /// Opening and saving of the terminal's local ACBr settings: each component keeps its own
    /// settings file; LoadConfig reads them into the tabs and SalvarConfig writes them back.
    /// </summary>
    public partial class FrmTerminalConfigLocal : Form
    {
        /// <summary>
        /// These component instances are created in the constructor and kept for the form's
        /// lifetime, so they already exist when Load and the save handler run.
        /// </summary>
        private ACBrLib.NFe.ACBrNFe ACBrNFe;
        private ACBrLib.CTe.ACBrCTe ACBrCTe;
        private ACBrLib.MDFe.ACBrMDFe ACBrMDFe;
        private ACBrLib.PosPrinter.ACBrPosPrinter ACBrPosPrinter;
        private ACBrLib.Boleto.ACBrBoleto boleto;

        public FrmTerminalConfigLocal()
        {
            InitializeComponent();
            ACBrNFe = new ACBrLib.NFe.ACBrNFe("", "");
            ACBrCTe = new ACBrLib.CTe.ACBrCTe("", "");
            ACBrMDFe = new ACBrLib.MDFe.ACBrMDFe("", "");
            ACBrPosPrinter = new ACBrLib.PosPrinter.ACBrPosPrinter("", "");
            boleto = new ACBrLib.Boleto.ACBrBoleto("", "");
        }

        private void FrmTerminalConfigLocal_Load(object sender, EventArgs e)
        {
            string[] ufs = { "AC", "AL", "AM", "AP", "BA", "CE", "DF", "ES", "GO", "MA", "MG", "MS", "MT", "PA", "PB", "PE", "PI", "PR", "RJ", "RN", "RO", "RR", "RS", "SC", "SE", "SP", "TO" };
            // The same 27 state codes go into all four UF lists.
            foreach (ComboBox cmb in new[] { cmbUfDestino_NFe, cmbUfDestino_cte, cmbUfDestino_mdfe, cmbUF })
                cmb.Items.AddRange(ufs);

            foreach (string impressora in PrinterSettings.InstalledPrinters)
            {
                cmbImpressora.Items.Add(impressora);
                cmbDANFCeImpressora_nfe.Items.Add(impressora);
                // cbbPortas receives the printer names first and then the serial port names added
                // below, so one list offers both kinds of target.
                cbbPortas.Items.Add(impressora);
            }
            cbbPortas.Items.AddRange(SerialPort.GetPortNames());

            // Items are stored as boxed int values rather than strings, so SelectedItem reads back
            // as an int.
            foreach (int baud in new[] { 110, 300, 600, 1200, 2400, 4800, 9600, 14400, 19200, 38400, 56000, 57600, 115200 })
                cmbPosBaud.Items.Add(baud);
            foreach (int bits in new[] { 5, 6, 7, 8 })
                cmbPosDatabits.Items.Add(bits);
            // Enum members are added as typed values, so each list shows their names and keeps the
            // enum value.
            foreach (object valor in Enum.GetValues(typeof(ACBrLib.Core.Serial.SerialParity))) cmbPosParity.Items.Add(valor);
            foreach (object valor in Enum.GetValues(typeof(ACBrLib.Core.Serial.SerialStopBytes))) cmbPosStopbits.Items.Add(valor);
            foreach (object valor in Enum.GetValues(typeof(ACBrLib.Core.Serial.SerialHandShake))) cmbPosHandshaking.Items.Add(valor);

            // This runs only after every list above has been filled.
            LoadConfig();
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            SalvarConfig();
        }
    }
}
