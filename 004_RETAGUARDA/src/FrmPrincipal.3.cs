/*
 * Handles the main back-office window's menu clicks, each opening one registration or operations
 * screen through the same shared steps. A handler first calls UteisForms.Permissoes for the
 * logged-in user (ConfigRetaguarda.IdLogin) and the bare form name. If that returns false, it
 * shows a warning box and returns without opening anything. Otherwise it writes a group name into
 * the static UteisForms.FormPadrao and then calls MenuSistema.menuPrincipal with a group-qualified
 * form name, so the shared field is written just before each open. Some handlers first read the
 * module and block flags in POJOS.Informativo, and the exit handler confirms, audits, and then
 * either loads the backup configuration or unloads the print libraries and ends the application.
 */
using System;
using System.Windows.Forms;
using UTEIS;
using POJOS;

namespace RETAGUARDA
{
    public partial class FrmPrincipal : Form
    {
        /// <summary>
        /// The permission check uses the bare name FrmCor while menuPrincipal gets the qualified
        /// FORMS.FrmCor. When copying this pattern, both strings must name the same form, or the
        /// check guards a different screen than the one that opens.
        /// </summary>
        private void corToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The test compares with false, so only an explicit false denies access. Every
            // Permissoes call in this file passes the same first, third and fourth arguments and
            // changes only the form name.
            if (UteisForms.Permissoes("C", "FrmCor", ConfigRetaguarda.IdLogin, "R") == false)
            {
                // Returning here means FormPadrao is not written, so a denied click leaves the
                // value set by the last screen that did open.
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            //abre tela para lancamento de cores dos produtos
            UteisForms.FormPadrao = "FORMS";
            // Every menuPrincipal call in this file passes an empty second argument and
            // "RETAGUARDA" as the third. Only the qualified name, group prefix then dot then form,
            // changes between handlers.
            MenuSistema.menuPrincipal("FORMS.FrmCor", "", "RETAGUARDA");
        }

        /// <summary>
        /// This screen lives under ESTOQUE rather than FORMS, so the FormPadrao value and the name
        /// prefix both change to ESTOQUE together.
        /// </summary>
        private void substânciaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //abre tela para lancamento de substancias/principios ativos dos produtos
            if (UteisForms.Permissoes("C", "FrmSubstancia", ConfigRetaguarda.IdLogin, "R") == false)
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmSubstancia","","RETAGUARDA");
        }

        private void clientesToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void funcionárioToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void fornecedoresToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        private void emitentesToolStripMenuItem_Click(object sender, EventArgs e)
        {
           
        }

        private void transportadoresToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        private void fabricantesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        private void loginAcessoToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Bank-account screen, checked as FrmContaBancaria and opened under FINANCEIRO. Unlike the
        /// payables and receivables handlers further down, it has no bloqueado test, so a permitted
        /// user can open it while the system flag is set.
        /// </summary>
        private void contasCorrentesBancáriasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //abre tela para lancamento de contas bancárias do sistema
            if (UteisForms.Permissoes("C", "FrmContaBancaria", ConfigRetaguarda.IdLogin, "R") == false)
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmContaBancaria","", "RETAGUARDA");
        }

        /// <summary>
        /// Opened under FORMS, not FINANCEIRO like the neighbouring financial handlers. FormPadrao
        /// and the prefix of FORMS.FrmPlanoConta still agree.
        /// </summary>
        private void planoDeContasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //abre tela para lancamento do plano de contas do sistema
            if (UteisForms.Permissoes("C", "FrmPlanoConta", ConfigRetaguarda.IdLogin, "R") == false)
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmPlanoConta","","RETAGUARDA");
        }

        /// <summary>
        /// Pairs with the revenue-centre handler below. The two differ only in form name,
        /// FrmCentroCusto here and FrmCentroReceita there, and both use the FINANCEIRO group.
        /// </summary>
        private void centroDeCustoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //abre tela para lancamento dos centro de captos do sistema referente as contas a pagar
            if (UteisForms.Permissoes("C", "FrmCentroCusto", ConfigRetaguarda.IdLogin, "R") == false)
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmCentroCusto","","RETAGUARDA");
        }

        /// <summary>
        /// Same FINANCEIRO flow as the cost-centre handler, with FrmCentroReceita as both the
        /// permission name and the opened form.
        /// </summary>
        private void centroDeReceitasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //abre tela para lancamento dos centro de captos do sistema referente as contas a receber
            if (UteisForms.Permissoes("C", "FrmCentroReceita", ConfigRetaguarda.IdLogin, "R") == false)
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmCentroReceita","","RETAGUARDA");
        }

        /// <summary>
        /// Checks FrmHistorico and opens FINANCEIRO.FrmHistorico. The group value and the prefix
        /// match.
        /// </summary>
        private void históricoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //abre tela para lancamento dos historicos dos lançamentos do sistema
            if (UteisForms.Permissoes("C", "FrmHistorico", ConfigRetaguarda.IdLogin, "R") == false)
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmHistorico","","RETAGUARDA");
        }

        /// <summary>
        /// Opens the financial document-type screen, which is distinct from the fiscal-document
        /// screen FrmTipoDocumentoFiscal opened under FORMS further down.
        /// </summary>
        private void tipoDeDocumentosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //abre tela para lancamento dos tipos de documentos do sistema
            if (UteisForms.Permissoes("C", "FrmTipoDocumento", ConfigRetaguarda.IdLogin, "R") == false)
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmTipoDocumento","","RETAGUARDA");
        }

        private void formasDePagamentoToolStripMenuItem_Click(object sender, EventArgs e)
        {
           
        }

        private void condiçõesDePagamentoToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void locaisDePagamentoToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void bandeirasDeCartãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        private void convêniosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Route screen, handled under the FORMS group with the permission name FrmRota.
        /// </summary>
        private void rotasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //abre tela para lancamento de rotas do sistema
            if (UteisForms.Permissoes("C", "FrmRota", ConfigRetaguarda.IdLogin, "R") == false)
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmRota","","RETAGUARDA");
        }

        /// <summary>
        /// Checks and opens FrmRamoAtividade under FORMS, in the same steps as the route handler
        /// above.
        /// </summary>
        private void ramosDeAtividadeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //abre tela para lancamento de ramos de atividade do sistema
            if (UteisForms.Permissoes("C", "FrmRamoAtividade", ConfigRetaguarda.IdLogin, "R") == false)
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmRamoAtividade","","RETAGUARDA");
        }

        private void departamentoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Job-position screen under FORMS. The permission name FrmCargo matches the opened form.
        /// </summary>
        private void cargosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //abre tela para lancamento de cargos do sistema
            if (UteisForms.Permissoes("C", "FrmCargo", ConfigRetaguarda.IdLogin, "R") == false)
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmCargo","","RETAGUARDA");
        }

        /// <summary>
        /// Terminal screen under FORMS. It has no extra flags, so permission alone decides whether
        /// it opens.
        /// </summary>
        private void terminaisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (UteisForms.Permissoes("C", "FrmTerminal", ConfigRetaguarda.IdLogin, "R") == false)
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmTerminal","","RETAGUARDA");
        }

        /// <summary>
        /// Company screen, checked as FrmEmpresa and opened as FORMS.FrmEmpresa.
        /// </summary>
        private void empresaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //abre tela para cadastro de empresa, filial ou matriz no sistema
            if (UteisForms.Permissoes("C", "FrmEmpresa", ConfigRetaguarda.IdLogin, "R") == false)
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmEmpresa","","RETAGUARDA");
        }

        /// <summary>
        /// ICMS rate screen under ESTOQUE. From here through the IPI handlers the forms carry the
        /// ESTOQUE prefix, but not all of them set FormPadrao to ESTOQUE.
        /// </summary>
        private void alíquotaDeICMSECFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //abre tela para cadastro de aliquota de icms de cada estado do brasil
            if (UteisForms.Permissoes("C", "FrmAliquotaEcf", ConfigRetaguarda.IdLogin, "R") == false)
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmAliquotaEcf","","RETAGUARDA");
        }

        /// <summary>
        /// NCM screen. FormPadrao is ESTOQUE, matching the prefix of ESTOQUE.FrmNcm.
        /// </summary>
        private void nCMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //abre cadastro de ncm para os produtos do sistema
            if (UteisForms.Permissoes("C", "FrmNcm", ConfigRetaguarda.IdLogin, "R") == false)
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmNcm","","RETAGUARDA");
        }

        /// <summary>
        /// Here FormPadrao is set to FORMSPADRAO while the form name keeps the ESTOQUE prefix, so
        /// the group value cannot be derived from the prefix. The CST and PIS/COFINS-type handlers
        /// below use the same pairing.
        /// </summary>
        private void cFOPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //abre cadastro de cfop para os produtos do sistema
            if (UteisForms.Permissoes("C", "FrmNaturezaOperacao", ConfigRetaguarda.IdLogin, "R") == false)
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "FORMSPADRAO";
            MenuSistema.menuPrincipal("ESTOQUE.FrmNaturezaOperacao","","RETAGUARDA");
        }

        /// <summary>
        /// This menu item opens FrmCfop, not FrmNaturezaOperacao as the item above does, and uses
        /// ESTOQUE for both FormPadrao and the prefix.
        /// </summary>
        private void cFOPDevoluçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //abre cadastro de cfop para os produtos do sistema
            if (UteisForms.Permissoes("C", "FrmCfop", ConfigRetaguarda.IdLogin, "R") == false)
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmCfop","","RETAGUARDA");
        }

        /// <summary>
        /// Like the CFOP item above, FormPadrao is FORMSPADRAO while the opened name is
        /// ESTOQUE.FrmCst.
        /// </summary>
        private void cSTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //abre cadastro de cst para os produtos do sistema
            if (UteisForms.Permissoes("C", "FrmCst", ConfigRetaguarda.IdLogin, "R") == false)
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "FORMSPADRAO";
            MenuSistema.menuPrincipal("ESTOQUE.FrmCst","","RETAGUARDA");
        }

        /// <summary>
        /// CEST screen. Here FormPadrao returns to ESTOQUE, matching the ESTOQUE.FrmCest prefix.
        /// </summary>
        private void cESTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //abre cadastro de cest para os produtos do sistema
            if (UteisForms.Permissoes("C", "FrmCest", ConfigRetaguarda.IdLogin, "R") == false)
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmCest","","RETAGUARDA");
        }

        /// <summary>
        /// IBPT screen, checked as FrmIbpt and opened under ESTOQUE with matching group and prefix.
        /// </summary>
        private void iBPTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //abre cadastro de ibpt para os produtos do sistema fisco
            if (UteisForms.Permissoes("C", "FrmIbpt", ConfigRetaguarda.IdLogin, "R") == false)
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmIbpt","","RETAGUARDA");
        }

        /// <summary>
        /// PIS/COFINS type screen. It is the third handler that sets FORMSPADRAO while opening an
        /// ESTOQUE-prefixed form.
        /// </summary>
        private void pISCOFINSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (UteisForms.Permissoes("C", "FrmTipoPisCofins", ConfigRetaguarda.IdLogin, "R") == false)
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "FORMSPADRAO";
            MenuSistema.menuPrincipal("ESTOQUE.FrmTipoPisCofins","","RETAGUARDA");
        }

        /// <summary>
        /// CST PIS/COFINS screen, distinct from the PIS/COFINS type screen above. It uses ESTOQUE
        /// for both the group and the prefix.
        /// </summary>
        private void cSTPISCOFINSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //abre cadastro de cst pis e cofins para os produtos do sistema fisco
            if (UteisForms.Permissoes("C", "FrmCstPisCofins", ConfigRetaguarda.IdLogin, "R") == false)
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmCstPisCofins","","RETAGUARDA");
        }

        /// <summary>
        /// SPED genre screen, checked as FrmGeneroSped and opened under ESTOQUE.
        /// </summary>
        private void sPEDGênerosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (UteisForms.Permissoes("C", "FrmGeneroSped", ConfigRetaguarda.IdLogin, "R") == false)
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmGeneroSped","","RETAGUARDA");
        }

        /// <summary>
        /// SPED product-type screen, using the same ESTOQUE steps as the genre handler above.
        /// </summary>
        private void sPEDTiposToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (UteisForms.Permissoes("C", "FrmTipoProdutoSped", ConfigRetaguarda.IdLogin, "R") == false)
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmTipoProdutoSped","","RETAGUARDA");
        }

        /// <summary>
        /// Electronic fiscal-document types open under FORMS, separate from the
        /// FINANCEIRO.FrmTipoDocumento screen earlier in this file.
        /// </summary>
        private void tiposDeDoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //abre cadastro de tipos de documentos eletronico
            if (UteisForms.Permissoes("C", "FrmTipoDocumentoFiscal", ConfigRetaguarda.IdLogin, "R") == false)
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmTipoDocumentoFiscal","","RETAGUARDA");
        }

        /// <summary>
        /// Bank screen under FINANCEIRO. It is checked as FrmBanco, separately from the
        /// bank-account screen FrmContaBancaria.
        /// </summary>
        private void bancosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (UteisForms.Permissoes("C", "FrmBanco", ConfigRetaguarda.IdLogin, "R") == false)
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmBanco","","RETAGUARDA");
        }

        /// <summary>
        /// CST IPI screen. It is one of three IPI handlers that use ESTOQUE for both the group and
        /// the prefix.
        /// </summary>
        private void cSTIPIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //abre cadastro de cst ipi
            if (UteisForms.Permissoes("C", "FrmCstIpi", ConfigRetaguarda.IdLogin, "R") == false)
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmCstIpi","","RETAGUARDA");
        }

        /// <summary>
        /// IPI classification screen, checked as FrmEnquadramentoIpi.
        /// </summary>
        private void enquadramentoIPIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //abre cadastro de enquadramento ipi
            if (UteisForms.Permissoes("C", "FrmEnquadramentoIpi", ConfigRetaguarda.IdLogin, "R") == false)
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmEnquadramentoIpi","","RETAGUARDA");
        }

        /// <summary>
        /// IPI type screen. Its permission name FrmTipoIpi matches the opened form.
        /// </summary>
        private void tipoIPIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //abre cadastro de tipo de ipi
            if (UteisForms.Permissoes("C", "FrmTipoIpi", ConfigRetaguarda.IdLogin, "R") == false)
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmTipoIpi","","RETAGUARDA");
        }

        private void entradaDeNotasFiscaisdToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void devoluçãoDeNotasFiscaisToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        
        /// <summary>
        /// Purchase-order screen under ESTOQUE. It needs no module or block flag, only permission.
        /// </summary>
        private void pedidosDeCompraToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //Abre Tela de Pedidos de Compra a Fornecedores
            if (UteisForms.Permissoes("C", "FrmPedidoCompra", ConfigRetaguarda.IdLogin, "R") == false)
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmPedidoCompra","","RETAGUARDA");
        }

        /// <summary>
        /// Delivery screen, checked as FrmEntrega and opened under ESTOQUE.
        /// </summary>
        private void entregasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //Abre tela de controle de entregas no sistema
            if (UteisForms.Permissoes("C", "FrmEntrega", ConfigRetaguarda.IdLogin, "R") == false)
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmEntrega","","RETAGUARDA");
        }

        /// <summary>
        /// Runs three gates in order: the NFC-e module flag, then the block flag, then user
        /// permission. A click is refused at the first gate that fails, and only that gate's
        /// message is shown.
        /// </summary>
        private void nFCeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //Abre o Sistema Gerenciador me Modo NfCe62 - libera apenas para quem tem o Módulo
            if (POJOS.Informativo.modulo_nfce != "1")
            {
                // Reached for any modulo_nfce value other than exactly "1", including null or an
                // empty string. If UteisEmpresa.Cnpj is null, the string concatenation shows it as
                // empty text.
                MessageBox.Show("O Módulo não está ativo para este CNPJ: " + UteisEmpresa.Cnpj + "\nVerifique a conexão com a Internet !" +
                                "\nReinicie o Lumina Retaguarda e tente novamente !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }



            // Tested only after the module flag, so a system with the module off shows the module
            // message even if it is also blocked. Only the exact value "1" blocks, and null or any
            // other value passes.
            if (POJOS.Informativo.bloqueado == "1")
            {
                MessageBox.Show("Sistema Bloqueado, favor entrar em contato com a Lumina Software!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            // Permission comes last, so a user without access still sees the module or block
            // message first when either of those fails.
            if (UteisForms.Permissoes("C", "FrmGerenciadorNfec", ConfigRetaguarda.IdLogin, "R") == false)
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Group ESTOQUE and the prefix of ESTOQUE.FrmGerenciadorNfec agree, and the permission
            // name is the same bare form name.
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmGerenciadorNfec", "", "RETAGUARDA");
        }

        /// <summary>
        /// Here FormPadrao is ESTOQUE while the opened name is FORMS.FrmReimprimeFechamentoTurno,
        /// so the group and the prefix differ in the opposite direction from the CFOP handler.
        /// </summary>
        private void fechamentoDeTurnoToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (UteisForms.Permissoes("C", "FrmReimprimeFechamentoTurno", ConfigRetaguarda.IdLogin, "R") == false)
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("FORMS.FrmReimprimeFechamentoTurno", "", "RETAGUARDA");
        }

   
        /// <summary>
        /// Payables screen. Unlike most handlers here, it tests the block flag before permission,
        /// so a blocked system refuses every user regardless of rights.
        /// </summary>
        private void contasAPagarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //Abre tela de lancamento das contas a pagar do sistema

                if (POJOS.Informativo.bloqueado == "1")
                {
                    // Uses the Stop icon rather than the Asterisk used for access denial. The
                    // return skips the permission call entirely.
                    MessageBox.Show("Sistema Bloqueado, favor entrar em contato com a Lumina Software!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

            // Reached only when bloqueado is not exactly "1". From this point the steps are the
            // same as the plain handlers.
            if (UteisForms.Permissoes("C", "FrmContasPagar", ConfigRetaguarda.IdLogin, "R") == false)
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmContasPagar","","RETAGUARDA");
        }

        /// <summary>
        /// Receivables screen, with the same block-then-permission order as the payables handler
        /// above.
        /// </summary>
        private void contasARecebeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //Abre tela de lancamento das contas do sistema
            if (POJOS.Informativo.bloqueado == "1")
            {
                MessageBox.Show("Sistema Bloqueado, favor entrar em contato com a Lumina Software!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            // Permission is checked against FrmContasReceber, the same name passed to
            // menuPrincipal with the FINANCEIRO prefix.
            if (UteisForms.Permissoes("C", "FrmContasReceber", ConfigRetaguarda.IdLogin, "R") == false)
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmContasReceber","","RETAGUARDA");
        }

        /// <summary>
        /// Received-cheque screen. It is the last handler in this file to test the block flag.
        /// </summary>
        private void chequesRecebidosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //Abre tela de lançamento de cheques recebidos
            if (POJOS.Informativo.bloqueado == "1")
            {
                MessageBox.Show("Sistema Bloqueado, favor entrar em contato com a Lumina Software!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            if (UteisForms.Permissoes("C", "FrmChequesRecebidos", ConfigRetaguarda.IdLogin, "R") == false)
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmChequesRecebidos","","RETAGUARDA");
        }

        /// <summary>
        /// Issued-cheque screen. Unlike the received-cheque handler just above, it has no bloqueado
        /// test, so a blocked system still opens it for a permitted user.
        /// </summary>
        private void chequesEmitidosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //Abre tela de lançamento de cheques emitidos
            if (UteisForms.Permissoes("C", "FrmChequesEmitidos", ConfigRetaguarda.IdLogin, "R") == false)
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmChequesEmitidos","","RETAGUARDA");
        }

        /// <summary>
        /// Cash and current-account movement screen, checked as FrmMovimentacaoContaCorrente under
        /// FINANCEIRO.
        /// </summary>
        private void caixaContaCorrenteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //Abre tela de lançamento de movimentações de suprimento e sangria das contas corrente do sistema
            if (UteisForms.Permissoes("C", "FrmMovimentacaoContaCorrente", ConfigRetaguarda.IdLogin, "R") == false)
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmMovimentacaoContaCorrente","","RETAGUARDA");
        }

        /// <summary>
        /// The Estornos menu item checks and opens FrmPagamento. Anyone changing this entry should
        /// match the permission name to the form actually opened.
        /// </summary>
        private void estornosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //Abre tela pagamento contas no sistema
            if (UteisForms.Permissoes("C", "FrmPagamento", ConfigRetaguarda.IdLogin, "R") == false)
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmPagamento","","RETAGUARDA");
        }

        /// <summary>
        /// Exit handler: asks for confirmation, audits the exit, sets PressionouBotaoSair, then
        /// chooses between two branches based on EfetuouBackup. The whole body is inside try, so a
        /// failure in any step is only logged.
        /// </summary>
        private void sairDoSistemaToolStripMenuItem_Click(object sender, EventArgs e)
        {
           //sai do sistema finalizando aplicacao do .exe/windows
            try
            {
                // Only a Yes answer proceeds. Any other result takes the else branch and clears
                // the flag.
                if (MessageBox.Show("Deseja encerrar a aplicação ? ", "A T E N Ç Ã O", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The audit uses ConfigRetaguarda.IdUsuario, not the IdLogin used for
                    // permissions, and adds the machine name and this form's Name. It runs before
                    // any unloading or exit step.
                    UteisForms.auditoria(ConfigRetaguarda.IdUsuario, "Sistema", "Usuário saiu do sistema. Estação:" + System.Environment.MachineName, this.Name);

                    // Set before the backup branch, so the flag is already true while
                    // CarregaConfigBackup runs. It stays true if a later step throws into the
                    // catch.
                    PressionouBotaoSair = true;

                    // With no backup done yet, this branch loads the backup configuration and
                    // unloads the print libraries but does not call Application.Exit itself.
                    if (EfetuouBackup == false)
                    {
                        // Called before the libraries are unloaded, so the backup configuration is
                        // loaded while they are still in place.
                        CarregaConfigBackup();
                        //Desativa as Libs de Impressao
                        ACBrConfig.CarregaLibsImpressao.DescarregaLibs();
                    }
                    else
                    {
                        // Libraries are unloaded before Application.Exit is requested, so they are
                        // released ahead of the application's shutdown.
                        ACBrConfig.CarregaLibsImpressao.DescarregaLibs();
                        Application.Exit();
                    }
                }
                else
                {
                    // Answering No resets the flag, which also clears a true value left by an
                    // earlier exit attempt that threw.
                    PressionouBotaoSair = false;
                }
                
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, with the handler name and "sair". The
                // exception is swallowed, so no dialog appears and the application keeps running
                // unless Exit had already been requested.
                UteisForms.ArquivoLogErros("sairDoSistemaToolStripMenuItem_Click", "sair", ex.Message);
            }
        }
        
    }
}
