// Field declarations of FrmRotinasInternas: the controls its InitializeComponent (FrmRotinasInternas.Designer.cs) creates, and the working fields the routine pieces (.cs, .2-.7) share.
using System.Windows.Forms;

namespace FORMS
{
    partial class FrmRotinasInternas
    {
        private System.ComponentModel.IContainer components = null;
        private string LogErros = Application.StartupPath + "\\LogRotinasInternas.txt";
        private string ArquivoLogRecuperaAuditoria = Application.StartupPath + "\\LogRecuperaAuditoria.txt";
        private string ArquivoErroNfsaidaNfSaidaItens = Application.StartupPath + "\\ErroNfSaidaNfSaidaItens.txt";
        private string ArquivoErroNfEntradaNfEntradaItens = Application.StartupPath + "\\ErroNfEntradaNfEntradaItens.txt";
        private int tErros = 0, refazerPermissoesFlag = 0, IdNotaEntradaDevolucao = 0, IdTabelPreco = 0;
        private string TipoPreco = "";
        private decimal ValorItens = 0, pMargemLucro1 = 0, pMargemLucro2 = 0, pMarkup = 0;
        private BLL.LocalEstoqueBll bll = new BLL.LocalEstoqueBll();
        private BLL.ProdutoBll bllProduto = new BLL.ProdutoBll();
        private DB.ConexaoSql conexaoSQL_TRAN;
        private System.Data.SqlClient.SqlConnection conn_TRAN;
        private System.Data.SqlClient.SqlTransaction tran;
        private POJOS.NfEntrada nfEntrada = new POJOS.NfEntrada();
        private POJOS.NfEntradaItens nfEntradaItens = new POJOS.NfEntradaItens();
        private POJOS.MovimentaEstoque rmMovimentaEstoque;
        private DAO.AuditoriaDAO rmAuditoriaDAO;
        private DAO.MovimentaEstoqueDAO rmMovimentaEstoqueDao;
        private DAO.NfEntradaDAO rmNfEntradaDAO;
        private DAO.NfEntradaItensDAO rmNfEntradaItensDAO;
        private DAO.ProdutoEstoqueDAO rmProdutoEstoqueDao;
        private DAO.Registro0205DAO rmRegistro0205DAO;
        private UTEIS.UteisEstoque rmUteisEstoque;
        private GroupBox groupBox2, RefazerPermissoes;
        private MaskedTextBox ctl_data_final, ctl_data_inicial;
        private RadioButton ctl_reprocessar_produto_medicamento, ctl_marcar_notas_scantech, ctl_refazer_auditoria_cheques_recebidos, ctl_refazer_auditoria_contas_receber, ctl_reprocessa_formata_grade, ctl_corrigir_pessoas_tabelas,
            ctl_reprocessa_razao_social, ctl_reprocessar_venda_cartao_empresa, ctl_reprocessar_unidade_medida, ctl_reprocessa_venda_cartao, ctl_reprocessa_bandeira, ctl_generators,
            ctL_reprocessar_rateio_despesas, ctl_reprocessar_custo_fornecedor_venda, ctl_limpar_nf_saida_xml_notas_arquivadas, ctl_reprocessar_reducao_base_calculo, ctl_reprocessar_custo_final_venda, ctl_reprocessar_custo_liquido_venda,
            ctl_corrigir_aliquota_icms, ctl_sincronizar_pessao_nf_saida_conta_receber, ctl_reprocessa_tipo_venda_preco_padrao, ctl_limpar_xml_nf_saida, ctl_compara_valor_nota_xml, ctl_compara_nfsaida_nfsaidapagamentos,
            ctl_corrigir_rejeicao_865_869, ctl_calcula_pis_cofins, ctl_gerar_txt_vendas, ctl_reprocessa_nf_saida_xml, clt_compara_arqtxt_sefaz, ctl_compara_nfsaida_nfsaidaitens,
            ctl_gera_numero_itens, ctl_reprocessa_devolucao_saida, ctl_corrigir_chave_nfe_xml_retorno, ctl_excluir_itens_errado_nf_saida, ctl_reprocessa_dataemissao_xmlretorno, ctl_corrigir_bases_icms,
            ctl_acerta_cst_cfop, ctl_reprocessar_icms_st, ctl_chavenfe_duplicada, ctl_corrigir_valor_nf_manifestacao, ctl_corrigir_base_icms_nf_entrada, ctl_compara_nfentrada_nfentradaitens,
            ctl_reprocessa_data_alteracao_produto, ctl_reprocessa_fornecedores_produtos, ctl_sincronizar_movimenta_estoque_produto_estoque, ctl_reprocessa_movimenta_estoque, ctl_reprocessa_estoque_pedido, ctl_recalcular_custo_liquido_custo_final_mudanca_regime,
            ctl_gerar_estoque_retroativo, ctl_reprocessar_margem_lucro, ctl_reprocessa_cfop_cst_produtos, ctl_inativar_produtos_estoque_zerado, ctl_inativar_produtos_sem_vendas, ctl_sincronizar_produto_fenretec,
            ctl_reprocessa_preco_venda_nf_entrada, ctl_produto_localizacao, ctl_reprocessar_movimenta_estoque_preco_custo, ctl_reprocessar_preco_venda, ctl_reprocessa_preco_custo_entrada, ctl_reprocessar_produto_custo,
            ctl_reprocessarestoque, ctl_reprocessar_local_estoque, ctl_gerar_tabela_ean, ctl_registro_0205, ctl_corrigir_registro_0220, ctl_reprocessar_natureza_receita,
            ctl_reprocessa_M105, ctl_reprocessa_cest_sped, ctl_aplicar_margem_categoria, ctl_aplicar_margem_subgrupo, ctl_aplicar_margem_grupo;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private Button btnIniciar, btnCancelar;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private Timer timer1;
        private TabControl tabControl;
        private TabPage tabGeral, tabNotasSaida, tabNotaEntrada, tabProdutos, tabSped, tabReajustePreco;
        private ComboBox ctl_refazer_permissoes;
        private Label label1;
    }
}
