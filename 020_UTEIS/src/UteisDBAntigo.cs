/*
 * Brings an SQL Server database schema forward by queuing a long, fixed list of DDL statements and
 * running them one at a time. CriarTabela_Campo first clears its error log. It then queues a large
 * block of table, column, constraint, index and trigger changes only when the module name and
 * version fall below a threshold, and always queues a shorter tail of column, table and
 * foreign-key changes. Every queued string goes through UteisDB.ExecutaComandoSQl in list order,
 * each in its own try block, so a failing statement is logged through UteisForms.ArquivoLog and
 * the rest still run. List order matters because later statements rely on objects that earlier
 * ones create, drop or reshape.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;

namespace UTEIS
{
    public partial class UteisDBAntigo
    {
        /// <summary>
        /// Takes a module name and its current version number. The pair decides whether the large
        /// first group of statements is queued; the statements after that group are queued on every
        /// call. Nothing is returned to the caller, so failures show up only as lines in the log
        /// file. Each call runs every queued statement again, so a statement whose effect already
        /// exists in the database fails again and is logged again.
        /// </summary>
        public static void CriarTabela_Campo(string Modulo, int Versao)
        {
            // Holds the SQL texts in the exact order they will be executed. Nothing reorders the
            // list, so each statement may rely on everything queued before it.
            ArrayList Linha_comandos = new ArrayList();
            // Reused for every statement. .NET strings are immutable, so assigning a new text here
            // does not change the strings already added to the list.
            string comandoSql = "";
            // The log sits beside the executable under Application.StartupPath, with the backslash
            // joined by hand, so every run writes to the same file name.
            string nomeArquivoLog = Application.StartupPath + @"\LogErrosCriarCampos.txt";

            // Deleting any old log first means that after a run the file holds only this run's
            // failures. If no statement fails, ArquivoLog is never called and the file may not
            // exist at all.
            if (File.Exists(nomeArquivoLog))
            {
                // File.Delete is outside the try blocks below. An I/O exception here, for example
                // from a file held open elsewhere, leaves the method before any statement is
                // queued or run.
                File.Delete(nomeArquivoLog);
            }

            // && binds tighter than ||, so this reads as three separate module/version pairs.
            // Example: Modulo "PDV" with Versao 10039 passes the third pair, while "PDV" with
            // 10040 or "Retaguarda" with 102140 passes none. The comparison is ordinal and
            // case-sensitive, so "pdv" matches nothing, and a null Modulo also matches nothing. In
            // those cases only the statements after this block are queued.
            if (Modulo == "NFCe" && Versao < 211100 || Modulo == "Retaguarda" && Versao < 102140 || Modulo == "PDV" && Versao < 10040)
            {
                // xml_envio starts here as nvarchar(max). Entries near the end of this block
                // change the same nf_saida column to varchar(max) and nullable.
                comandoSql = @"alter table nf_saida add xml_envio nvarchar(max)";      
                Linha_comandos.Add(comandoSql);
          
                // Nullable with no default, so every existing login row gets NULL in senha.
                comandoSql = "alter table login add senha varchar(200)";
                Linha_comandos.Add(comandoSql);

                // A NOT NULL column added to a table that already has rows needs a default. SQL
                // Server writes 'N' into every existing row, and from then on the column refuses
                // NULL.
                comandoSql = @"ALTER TABLE terminal_configuracao add habilitar_localdb varchar(1) NOT NULL DEFAULT  'N'";
                Linha_comandos.Add(comandoSql);

// Nullable with a default, so existing empresa rows get NULL for cnpj_matriz. Only rows inserted
// later without a value receive ''.
comandoSql = @" ALTER TABLE empresa ADD cnpj_matriz varchar (18)  NULL DEFAULT '' ";
Linha_comandos.Add(comandoSql);

// Widens the certificate name to 5000 characters. That is still under the 8000 limit of a sized
// varchar, and widening never truncates stored text.
comandoSql = @" ALTER TABLE empresa ALTER COLUMN NFE_NOMECERTIFICADO[varchar](5000)  ";
Linha_comandos.Add(comandoSql);

// Removes senha_login together with its data for every row. Any later query naming that column
// gets an invalid-column error.
comandoSql = @"  ALTER TABLE login DROP COLUMN senha_login ";
Linha_comandos.Add(comandoSql);

// NOT NULL with default 'N', so every existing product gets 'N'. Further down, the generated
// default on this column is dropped and a new default of 'S' is attached; that change affects only
// rows inserted afterwards.
comandoSql = @" ALTER TABLE produto ADD carga_produto varchaR (1) NOT NULL default 'N'";
Linha_comandos.Add(comandoSql);

// Creates the table with an identity key starting at 1 and stepping by 1. chave_nfe,
// cpfcnpj_emitente, razao_social, data_emissao, situacao_nfe, nsu and usuario_cadastro_id are NOT
// NULL with no default, so inserts must supply them. If the table already exists, the CREATE fails
// and is logged, and the ALTERs that follow still run against the existing table.
comandoSql = @"  CREATE TABLE[dbo].[manifestacao_nota](  [manifestacao_nota_id]      [int] IDENTITY(1,1) NOT NULL,  [chave_nfe] [varchar](44) NOT NULL,  [serie] [varchar](5) NOT NULL DEFAULT(''),   [numero_nota]  [int] NOT NULL DEFAULT((0)),  [cpfcnpj_emitente]  [varchar](18) NOT NULL,  [razao_social] [varchar](60) NOT NULL,  [ie] [varchar](20) NULL,  [data_emissao]  [date] NOT NULL,  tipo_operacao varchar(30),   [valor_nf]  [decimal](12, 2) NOT NULL DEFAULT((0.00)),  situacao_nfe varchar(30) NOT NULL,  nsu varchar(15) NOT NULL,   [aceito] [varchar](1) NOT NULL default 'N',  [data_cadastro] [smalldatetime]  NOT NULL DEFAULT(getdate()),  [usuario_cadastro_id]  [int] NOT NULL,  CONSTRAINT[PK_manifestacao_nota] PRIMARY KEY CLUSTERED  (  [manifestacao_nota_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]  ) ON[PRIMARY] ";
Linha_comandos.Add(comandoSql);

// Must follow the CREATE above. It relaxes situacao_nfe, which was created NOT NULL, so that it
// accepts NULL.
comandoSql = @" ALTER TABLE manifestacao_nota alter column situacao_nfe varchar(30) null ";
Linha_comandos.Add(comandoSql);

// DECIMAL(15,4) allows 11 digits before the point and 4 after, e.g. 12345678901.1234. Because the
// column is NOT NULL, existing rows are filled with 0.0000; the credit COFINS rate on the next
// entry behaves the same way.
comandoSql = @" ALTER TABLE tipo_piscofins ADD aliq_pis_credito DECIMAL (15, 4) NOT NULL DEFAULT 0.0000 ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE tipo_piscofins ADD aliq_cofins_credito DECIMAL (15, 4) NOT NULL DEFAULT 0.0000 ";
Linha_comandos.Add(comandoSql);

// The key is an identity column. The varchar(3) code column beside it has the same width as the
// tipo_credito_pis_cofins columns added to nf_entrada_itens and nf_saida_itens later in the list,
// but no foreign key links them.
comandoSql = @" CREATE TABLE [dbo].[tipo_credito_pis_cofins](   [tipo_credito_pis_cofins_id][int] IDENTITY(1, 1) NOT NULL,   [tipo_credito_pis_cofins] [varchar](3) NOT NULL,  [nome_tipo_credito_pis_cofins] [varchar](100) NOT NULL,  CONSTRAINT[PK_tipo_credito_pis_cofins] PRIMARY KEY CLUSTERED  (  [tipo_credito_pis_cofins_id] ASC   )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]  ) ON[PRIMARY] ";
Linha_comandos.Add(comandoSql);

// CREATE TRIGGER must be the only statement in its batch; that holds because each list entry is
// executed alone. INSTEAD OF DELETE replaces the delete: a deleted id below 29 raises a message
// and rolls the transaction back, and any other id is deleted by the trigger itself. Example:
// deleting id 12 is refused, deleting id 29 succeeds. This entry must stay after the CREATE TABLE
// above, because the table has to exist first.
comandoSql = @"CREATE TRIGGER [dbo].[APAGA_TIPO_CREDITO_PIS_COFINS] ON [dbo].[tipo_credito_pis_cofins] INSTEAD OF DELETE  AS  DECLARE @CODIGO INT  SELECT @CODIGO = tipo_credito_pis_cofins_id FROM deleted  IF @CODIGO < 29   BEGIN  RAISERROR('Registro não pode ser excluído. \n Uso reservado do Sistema!', 1, 1)   ROLLBACK  TRAN  END;  ELSE  DELETE FROM tipo_credito_pis_cofins WHERE tipo_credito_pis_cofins_id = @CODIGO; ";
Linha_comandos.Add(comandoSql);

// Same layout as the credit-type table, with a 300-character description. Its code column matches
// the natureza_base_calculo_pis_cofins columns that are added to the item tables later.
comandoSql = @" CREATE TABLE [dbo].[natureza_base_calculo_pis_cofins](  [natureza_base_calculo_pis_cofins_id][int] IDENTITY(1, 1) NOT NULL,  [natureza_base_calculo_pis_cofins] [varchar](3) NOT NULL,  [nome_natureza_base_calculo_pis_cofins] [varchar](300) NOT NULL,  CONSTRAINT[PK_natureza_base_calculo_pis_cofins] PRIMARY KEY CLUSTERED  (  [natureza_base_calculo_pis_cofins_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]  ) ON[PRIMARY]";
Linha_comandos.Add(comandoSql);

// Same guard as the previous trigger with a lower limit. Ids 1 through 18 are refused and rolled
// back; id 19 and above are deleted.
comandoSql = @"CREATE TRIGGER [dbo].[APAGA_NATUREZA_BASE_CALCULO_PIS_COFINS] ON [dbo].[natureza_base_calculo_pis_cofins] INSTEAD OF DELETE  AS  DECLARE @CODIGO INT  SELECT @CODIGO = natureza_base_calculo_pis_cofins_id FROM deleted  IF @CODIGO < 19    BEGIN     RAISERROR('Registro não pode ser excluído. \n Uso reservado do Sistema!', 1, 1)     ROLLBACK  TRAN  END;             ELSE               DELETE FROM natureza_base_calculo_pis_cofins WHERE natureza_base_calculo_pis_cofins_id = @CODIGO; ";
Linha_comandos.Add(comandoSql);

// Stores combinations of the two three-character codes and a four-character cfop. No foreign key
// points at the two tables created above, so these codes are not checked against them.
comandoSql = @" CREATE TABLE[dbo].[valida_registro_M105](   [valida_registro_M105_id]   [int] IDENTITY(1, 1) NOT NULL,  [tipo_credito_pis_cofins] [varchar](3) NOT NULL,  [cfop] [varchar](4) NOT NULL,  natureza_base_calculo_pis_cofins[varchar](3) NOT NULL,  [data_cadastro][smalldatetime] NOT NULL DEFAULT(getdate()),  [usuario_cadastro_id]         [int] NULL,   [data_ultima_alteracao]    [smalldatetime]    NULL,   [usuario_alteracao_id]     [int] NULL,  CONSTRAINT[PK_valida_registro_M105] PRIMARY KEY CLUSTERED(  [valida_registro_M105_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]  ) ON[PRIMARY]";
Linha_comandos.Add(comandoSql);

// Both entry-item columns (this one and the next) are nullable with no default, so existing items
// get NULL.
comandoSql = @" ALTER TABLE nf_entrada_itens ADD natureza_base_calculo_pis_cofins varchar (3) ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE nf_entrada_itens ADD tipo_credito_pis_cofins varchar(3) ";
Linha_comandos.Add(comandoSql);

// NOT NULL with default 'N', so every existing manifestacao_nota row is filled with 'N'.
comandoSql = @"ALTER TABLE manifestacao_nota ADD nota_lancada varchar(1) NOT NULL DEFAULT 'N' ";
Linha_comandos.Add(comandoSql);

comandoSql = @"ALTER TABLE manifestacao_nota ADD xml_envio nvarchar(max) NULL ";
Linha_comandos.Add(comandoSql);

// This default is 'S', not 'N'. Every existing entry item is therefore marked 'S' when the column
// is created.
comandoSql = @"ALTER TABLE nf_entrada_itens ADD conferido  varchar (1)  NOT NULL DEFAULT 'S'";
Linha_comandos.Add(comandoSql);

// An explicit NULL lets both certificate columns store NULL. If a stored value is longer than 20
// characters, SQL Server rejects the change instead of truncating, and the only trace is a log
// line.
comandoSql = @"ALTER TABLE terminal_configuracao ALTER COLUMN senha_certificado  varchar(20)  NULL";
Linha_comandos.Add(comandoSql);

comandoSql = @"ALTER TABLE terminal_configuracao  ALTER COLUMN tipo_certificado varchar(20)  NULL";
Linha_comandos.Add(comandoSql);

// Gives icms four decimal places. A stored value with more than 11 integer digits cannot fit
// DECIMAL(15,4), and the statement then fails.
comandoSql = @"ALTER TABLE aliquota_ecf ALTER COLUMN icms decimal(15, 4) NULL";
Linha_comandos.Add(comandoSql);

//comandos de otimizacao de notas de entrada e banco de dados
comandoSql = @" ALTER TABLE[dbo].[nf_entrada]   DROP CONSTRAINT[DF__nf_entrad__tipo___66B53B20] ";
// A column cannot be dropped while a default constraint is bound to it, so this drop runs first.
// The constraint name is server-generated and must match this database exactly. If it does not
// match, both this drop and the column drop in the next entry fail and are logged.
Linha_comandos.Add(comandoSql);

// Runs only after its default has been removed. Dropping the column deletes its data for all rows.
comandoSql = @"ALTER TABLE nf_entrada DROP COLUMN tipo_documento_fiscal_id";
Linha_comandos.Add(comandoSql);

// The index is dropped and then rebuilt as UNIQUE under the same name. If the unique build fails
// on duplicate rows, the table is left without this index, because the drop has already run.
comandoSql = @"DROP INDEX [NonClusteredIndex - 20170915 - 174818] ON [dbo].[permissao_modelo]";
Linha_comandos.Add(comandoSql);

// Uniqueness applies to the three columns together. Two rows may share nome as long as nome_form
// or modulo differs.
comandoSql = @"CREATE UNIQUE NONCLUSTERED INDEX[NonClusteredIndex - 20170915 - 174818] ON[dbo].[permissao_modelo]  ( [nome] ASC, [nome_form] ASC, [modulo] ASC) WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON)";
Linha_comandos.Add(comandoSql);

// Every existing login gets inativo 'N' when the column is created.
comandoSql = @"ALTER TABLE login ADD inativo VARCHAR (1) NOT NULL DEFAULT 'N' ";
Linha_comandos.Add(comandoSql);

// Same two-step pattern as above: drop the named default, then drop the column it is bound to.
comandoSql = @" ALTER TABLE[dbo].[nf_entrada]   DROP CONSTRAINT[DF__nf_entrad__condi__689D8392] ";
Linha_comandos.Add(comandoSql);

comandoSql =  "ALTER TABLE nf_entrada DROP COLUMN condicao_pagamento_id ";
Linha_comandos.Add(comandoSql);
// Third nf_entrada column removed in the same drop-default-then-drop-column order.
comandoSql = @" ALTER TABLE[dbo].[nf_entrada]   DROP CONSTRAINT[DF__nf_entrad__qte_p__6991A7CB] ";
Linha_comandos.Add(comandoSql);
comandoSql = @"ALTER TABLE nf_entrada DROP COLUMN qte_parcelas";
Linha_comandos.Add(comandoSql);

//comandos de otimizacao de condição de pagamento
comandoSql = @"ALTER TABLE condicao_pagamento DROP COLUMN forma_pagamento_id";
// None of these condicao_pagamento drops has a constraint removed before it. Each one succeeds
// only if nothing depends on its column. A failure is logged on its own, and the remaining drops
// still run.
Linha_comandos.Add(comandoSql);
comandoSql = @"ALTER TABLE condicao_pagamento DROP COLUMN tipo_documento_id";
Linha_comandos.Add(comandoSql);
comandoSql = @"ALTER TABLE condicao_pagamento DROP COLUMN departamento_id";
Linha_comandos.Add(comandoSql);
comandoSql = @"ALTER TABLE condicao_pagamento DROP COLUMN desconto_maximo";
Linha_comandos.Add(comandoSql);
comandoSql = @"ALTER TABLE condicao_pagamento DROP COLUMN tipo_preco";
Linha_comandos.Add(comandoSql);
comandoSql = @"ALTER TABLE condicao_pagamento DROP COLUMN destino";
Linha_comandos.Add(comandoSql);
comandoSql = @"ALTER TABLE condicao_pagamento DROP COLUMN tipo";
Linha_comandos.Add(comandoSql);
comandoSql = @"ALTER TABLE condicao_pagamento DROP COLUMN cartao";
Linha_comandos.Add(comandoSql);
comandoSql = @"ALTER TABLE condicao_pagamento DROP COLUMN conta_bancaria_Id";
Linha_comandos.Add(comandoSql);
comandoSql = @"ALTER TABLE condicao_pagamento DROP COLUMN centro_receita_id";
Linha_comandos.Add(comandoSql);
comandoSql = @"ALTER TABLE condicao_pagamento DROP COLUMN centro_custo_id";
Linha_comandos.Add(comandoSql);
comandoSql = @"ALTER TABLE condicao_pagamento DROP COLUMN plano_conta_id";
Linha_comandos.Add(comandoSql);

//comandos de otimização da forma de pagamento
comandoSql = @"ALTER TABLE forma_pagamento ADD departamento_venda_id int NOT NULL DEFAULT 1 ";
// The four department ids are NOT NULL with default 1, so every existing payment method points at
// id 1 for sales, purchases, receipts and payments.
Linha_comandos.Add(comandoSql);
comandoSql = @"ALTER TABLE forma_pagamento ADD departamento_compra_id int NOT NULL DEFAULT 1 ";
Linha_comandos.Add(comandoSql);
comandoSql = @"ALTER TABLE forma_pagamento ADD departamento_recebimento_Id int NOT NULL DEFAULT 1 ";
Linha_comandos.Add(comandoSql);
comandoSql = @"ALTER TABLE forma_pagamento ADD departamento_pagamento_id int NOT NULL DEFAULT 1 ";
Linha_comandos.Add(comandoSql);
// Document-type defaults are 1 for purchase, receipt and payment, but 3 for sale. Existing rows
// take these values because each column is NOT NULL.
comandoSql = @"ALTER TABLE forma_pagamento ADD tipo_documento_id_compra_id int NOT NULL DEFAULT 1 ";
Linha_comandos.Add(comandoSql);
comandoSql = @"ALTER TABLE forma_pagamento ADD tipo_documento_id_venda_id int NOT NULL DEFAULT 3 ";
Linha_comandos.Add(comandoSql);
comandoSql = @"ALTER TABLE forma_pagamento ADD tipo_documento_id_recebimento_Id int NOT NULL DEFAULT 1 ";
Linha_comandos.Add(comandoSql);
comandoSql = @"ALTER TABLE forma_pagamento ADD tipo_documento_id_pagamento_Id int NOT NULL DEFAULT 1 ";
Linha_comandos.Add(comandoSql);
// Existing payment methods get troco 'N'.
comandoSql = @"ALTER TABLE forma_pagamento ADD troco varchar(1) NOT NULL DEFAULT 'N' ";
Linha_comandos.Add(comandoSql);

//comandos de otimização da nota de saida 
comandoSql = @" ALTER TABLE[dbo].[nf_saida]   DROP CONSTRAINT[DF__nf_saida__tipo_d__592635D8] ";            
// Same drop-default-then-drop-column sequence as for nf_entrada, applied to the matching nf_saida
// columns. Each constraint name is the generated name for this table and must match exactly.
Linha_comandos.Add(comandoSql);
comandoSql = @"ALTER TABLE nf_saida DROP COLUMN tipo_documento_fiscal_id";
Linha_comandos.Add(comandoSql);
comandoSql = @" ALTER TABLE[dbo].[nf_saida]   DROP CONSTRAINT[DF__nf_saida__condic__5B0E7E4A] ";
Linha_comandos.Add(comandoSql);
comandoSql = @"ALTER TABLE nf_saida DROP COLUMN condicao_pagamento_id ";
Linha_comandos.Add(comandoSql);
comandoSql = @" ALTER TABLE[dbo].[nf_saida]   DROP CONSTRAINT[DF__nf_saida__qte_pa__5C02A283] ";
Linha_comandos.Add(comandoSql);
comandoSql = @"ALTER TABLE nf_saida DROP COLUMN qte_parcelas";
Linha_comandos.Add(comandoSql);

//Comandos de otimização 
comandoSql = @"ALTER TABLE forma_pagamento ADD tipo VARCHAR(1) NOT NULL DEFAULT 'N' ";
// A NOT NULL flag named tipo, so existing payment methods are filled with 'N'.
Linha_comandos.Add(comandoSql);

//Comandos de sincronismo dos pdvs
comandoSql = @"ALTER TABLE nf_saida ADD sincronizado varchar(1) NOT NULL DEFAULT 'N' ";
// This entry and the six after it add a NOT NULL sincronizado column with default 'N'. Every row
// already in each of those tables starts with 'N'.
Linha_comandos.Add(comandoSql);

comandoSql = @"ALTER TABLE caixa_abertura_fechamento  ADD sincronizado varchar(1) NOT NULL DEFAULT 'N' ";
Linha_comandos.Add(comandoSql);

comandoSql = @"ALTER TABLE caixa_movimento  ADD sincronizado varchar(1) NOT NULL DEFAULT 'N' ";
Linha_comandos.Add(comandoSql);

comandoSql = @"ALTER TABLE caixa_turnos ADD sincronizado varchar(1) NOT NULL DEFAULT 'N' ";
Linha_comandos.Add(comandoSql);

comandoSql = @"ALTER TABLE transacao_tef ADD sincronizado varchar(1) NOT NULL DEFAULT 'N' ";
Linha_comandos.Add(comandoSql);

comandoSql = @"ALTER TABLE caixa_turnos_cancelamneto_nfce_aberto  ADD sincronizado varchar(1) NOT NULL DEFAULT 'N' ";
Linha_comandos.Add(comandoSql);

comandoSql = @"ALTER TABLE venda_cartao ADD sincronizado varchar(1) NOT NULL DEFAULT 'N' ";
Linha_comandos.Add(comandoSql);

// Adding an IDENTITY column to a table that has rows numbers those rows from 1 upward. A table can
// hold only one identity column, so this fails if config already has one.
comandoSql = @"alter table config add config_id int IDENTITY(1,1) NOT NULL";
Linha_comandos.Add(comandoSql);

// Lets forma_pagamento_id hold NULL and keeps it an integer.
comandoSql = @"alter table conta_pagar_receber alter column forma_pagamento_id integer null";
Linha_comandos.Add(comandoSql);

// The default has no name here, so SQL Server generates one. After this, an insert into nf_saida
// that omits data_cadastro gets the current time. The statement fails if the column already has a
// default.
comandoSql = @"  ALTER TABLE[dbo].[nf_saida]  ADD DEFAULT(getdate()) FOR[data_cadastro] ";
Linha_comandos.Add(comandoSql);

// The change to DECIMAL(15,4) fails if a default is bound to the column or if a stored value has
// more than 11 integer digits.
comandoSql = @" ALTER TABLE nf_saida_itens alter column [reducao_base_caulculo]  DECIMAL (15, 4) ";
Linha_comandos.Add(comandoSql);

// A unique index on empresa_id. It fails to build if two empresa rows share an id.
comandoSql = @"CREATE UNIQUE NONCLUSTERED INDEX [NonClusteredIndex-20171211-113111] ON [dbo].[empresa]  (  [empresa_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ";
Linha_comandos.Add(comandoSql);

// Nullable nvarchar(max). Entries near the end of this block switch it to varchar(max).
comandoSql = @"ALTER TABLE nf_saida ADD xml_cancelamento[nvarchar](max) NULL ";
Linha_comandos.Add(comandoSql);

// NOT NULL with getdate(), so every existing account gets the moment this statement runs as its
// data_cadastro.
comandoSql = @" ALTER TABLE conta_pagar_receber ADD[data_cadastro] [smalldatetime]  NOT NULL DEFAULT getdate() ";
Linha_comandos.Add(comandoSql);

// Every existing manifestation gets empresa_id 1.
comandoSql = @" ALTER TABLE manifestacao_nota ADD empresa_id int NOT NULL DEFAULT 1";
Linha_comandos.Add(comandoSql);

// Nullable with default 'S'. Existing companies get NULL, and only companies inserted later
// without a value receive 'S'.
comandoSql = @" ALTER TABLE empresa ADD bloquear_venda_nfce varchar(1)  DEFAULT 'S'";
Linha_comandos.Add(comandoSql);

comandoSql = @"ALTER TABLE conta_pagar_receber ADD sincronizado varchar(1) NOT NULL DEFAULT 'N' ";
// Existing accounts get sincronizado 'N'.
Linha_comandos.Add(comandoSql);            

// balanco is created without an empresa_id column. That column is added a few entries below as
// nullable with default 1.
comandoSql = @" CREATE TABLE [dbo].[balanco](  [balanco_id][int] IDENTITY(1, 1) NOT NULL,  [data_balanco] [date]  NOT NULL,  [nome_balanco] [varchar](80) NOT NULL,  [data_cadastro] [smalldatetime] NOT NULL DEFAULT(getdate()),  [usuario_cadastro_id]  [int] NULL,  [data_ultima_alteracao] [smalldatetime] NULL,   [usuario_alteracao_id]  [int] NULL,  CONSTRAINT[PK_balanco] PRIMARY KEY CLUSTERED  (    [balanco_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]  ) ON[PRIMARY] ";
Linha_comandos.Add(comandoSql);

// data_cadastro is NOT NULL with no default at creation. Its default is added two entries later,
// so an insert that omits it fails until that entry has run.
comandoSql = @"CREATE TABLE [dbo].[balanco_produto](  [balanco_produto_id][int] IDENTITY(1, 1) NOT NULL,  [balanco_id] [int] NOT NULL,  [produto_id] [int] NOT NULL,  [preco_custo] [decimal](15, 4) NULL,  [quantidade] [decimal](15, 4) NULL,  [data_cadastro]  [smalldatetime]  NOT NULL,  [usuario_cadastro_id] [int] NULL,  CONSTRAINT[PK_balanco_produto] PRIMARY KEY CLUSTERED  (  [balanco_produto_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]  ) ON[PRIMARY] ";
Linha_comandos.Add(comandoSql);

// Three unnamed defaults are attached after creation, each with a generated name. Each one fails
// if its column already has a default, for example on a second run.
comandoSql = @" ALTER TABLE[dbo].[balanco_produto] ADD DEFAULT((0)) FOR[preco_custo] ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE[dbo].[balanco_produto] ADD DEFAULT((0)) FOR[quantidade] ";
Linha_comandos.Add(comandoSql);

comandoSql = @"  ALTER TABLE[dbo].[balanco_produto]  ADD DEFAULT(getdate()) FOR[data_cadastro] ";
Linha_comandos.Add(comandoSql);

// WITH CHECK validates existing rows against balanco before the key is created. ON DELETE CASCADE
// removes a count's product rows when its balanco row is deleted, and ON UPDATE CASCADE carries a
// changed balanco_id into them.
comandoSql = @" ALTER TABLE [dbo].[balanco_produto]  WITH CHECK ADD  CONSTRAINT [FK_balanco_produto_balanco] FOREIGN KEY([balanco_id]) REFERENCES[dbo].[balanco]([balanco_id]) ON UPDATE CASCADE ON DELETE CASCADE";
Linha_comandos.Add(comandoSql);

// CHECK CONSTRAINT turns on enforcement for later inserts and updates. Being its own entry, it
// still runs when the previous statement failed because the key already existed.
comandoSql = @" ALTER TABLE [dbo].[balanco_produto] CHECK CONSTRAINT [FK_balanco_produto_balanco] ";
Linha_comandos.Add(comandoSql);

// No cascade options here, so the foreign key refuses to delete a product that still has count
// rows.
comandoSql = @" ALTER TABLE[dbo].[balanco_produto]  WITH CHECK ADD CONSTRAINT[FK_balanco_produto_produto1] FOREIGN KEY([produto_id]) REFERENCES[dbo].[produto]([produto_id]) ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE[dbo].[balanco_produto] CHECK CONSTRAINT[FK_balanco_produto_produto1] ";
Linha_comandos.Add(comandoSql);

// Nullable with default 1. Counts that already exist get NULL, and counts inserted later without a
// value get 1. Compare inventario below, where empresa_id is part of the CREATE.
comandoSql = @" ALTER TABLE balanco ADD empresa_id INT DEFAULT 1 ";
Linha_comandos.Add(comandoSql);

// quantidade and unidade_medida_id are nullable with default 0. An insert that omits them stores
// 0, while an explicit NULL is still accepted.
comandoSql = @" CREATE TABLE[dbo].[balanco_estoque](  [balanco_estoque_id]  [int] IDENTITY(1,1) NOT NULL,  [balanco_id] [int] NOT NULL,  [produto_id] [int] NOT NULL,  [quantidade] [decimal](15, 4) NULL DEFAULT 0 ,  [unidade_medida_id] [int] null DEFAULT 0 ,  CONSTRAINT [PK_balanco_estoque]  PRIMARY KEY CLUSTERED  (  [balanco_estoque_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]  ) ON[PRIMARY] ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE[dbo].[balanco_estoque]  WITH CHECK ADD CONSTRAINT[FK_balanco_estoque_balanco] FOREIGN KEY([balanco_id])  REFERENCES[dbo].[balanco] ([balanco_id])  ON UPDATE CASCADE  ON DELETE CASCADE  GO  ALTER TABLE[dbo].[balanco_estoque]  CHECK CONSTRAINT[FK_balanco_estoque_balanco] ";
Linha_comandos.Add(comandoSql);

// Links each stock row to produto without cascading, so referenced products cannot be deleted
// while these rows exist.
comandoSql = @" ALTER TABLE[dbo].[balanco_estoque]   WITH CHECK ADD CONSTRAINT[FK_balanco_estoque_produto1] FOREIGN KEY([produto_id])  REFERENCES[dbo].[produto] ([produto_id]) ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE[dbo].[balanco_estoque]   CHECK CONSTRAINT[FK_balanco_estoque_produto1] ";
Linha_comandos.Add(comandoSql);

// Existing people get carga_pdv 'N'.
comandoSql = @" ALTER TABLE pessoa ADD carga_pdv varchar(1) not null DEFAULT 'N' ";
Linha_comandos.Add(comandoSql);

// Nullable with default 0. Existing notes keep NULL, and new notes inserted without a value get 0.
comandoSql = @"ALTER TABLE nf_saida ADD [caixa_turnos_id] [int] default 0 ";
Linha_comandos.Add(comandoSql);

// Dropping this foreign key stops the check on its column. Data already stored is left as it is.
comandoSql = @" ALTER TABLE[dbo].[caixa_forma_pagamentos] DROP CONSTRAINT[FK_caixa_forma_pagamentos_caixa_movimento] ";
Linha_comandos.Add(comandoSql);

// ean is varchar(44) with a numeric default of 0, which SQL Server converts to the string '0'. The
// ean column and its default are removed a few entries later.
comandoSql = @" CREATE TABLE [dbo].[associar_produto_temp](  [associar_produto_temp_id][int] IDENTITY(1, 1) NOT NULL,   [chave_nfe] [varchar](44) NOT NULL,   ean varchar(44) NOT NULL DEFAULT((0)),  [produto_id]  [int] NOT NULL DEFAULT((0)),  CONSTRAINT[PK_associar_produto_temp] PRIMARY KEY CLUSTERED  (  [associar_produto_temp_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]  ) ON[PRIMARY]  ";
Linha_comandos.Add(comandoSql);

// The generated default on ean has to be dropped before the column itself is dropped in the next
// entry.
comandoSql = @" ALTER TABLE[dbo].[associar_produto_temp]   DROP CONSTRAINT[DF__associar_pr__ean__384ABFB2] ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE associar_produto_temp DROP COLUMN ean ";
Linha_comandos.Add(comandoSql);

// Nullable varchar(30) with no default, so existing rows get NULL.
comandoSql = @" ALTER TABLE associar_produto_temp ADD [produto_id_referencia] varchar(30)  NULL ";
Linha_comandos.Add(comandoSql);

// Two more generated default names on this table are dropped. Each name either matches the
// database or its entry fails and is logged, without affecting the other.
comandoSql = @" ALTER TABLE[dbo].[associar_produto_temp]   DROP CONSTRAINT[DF__associar___produ__3E33DF28] ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE[dbo].[associar_produto_temp]   DROP CONSTRAINT[DF__associar___produ__760991B7] ";
Linha_comandos.Add(comandoSql);

// Restates the column's type and nullability. It runs after the two drops above; that order
// matters if one of those defaults is bound to this column, because a bound default blocks ALTER
// COLUMN.
comandoSql = @" ALTER TABLE associar_produto_temp alter column produto_id_referencia varchar(30) NULL ";
Linha_comandos.Add(comandoSql);

// ean, ncm and tipo_piscofins_id are NOT NULL, most rates are nullable DECIMAL(15,4), and
// status_sincronizacao starts as 'N'. produto_id is nullable, so a row can exist without a
// product.
comandoSql = @" CREATE TABLE [dbo].[produto_tributacao](     [produto_tributacao_id][int] IDENTITY(1, 1) NOT NULL,   [produto_id] [int]  NULL,   [ean]   [varchar](14) NOT NULL,   [ncm] [varchar](8) NOT NULL,   [cest] [varchar](20) NULL,   [tipo_piscofins_id]   [int] NOT NULL,   [cod_natureza_receita] [varchar](4) NULL,  [cst_pis_cofins_entrada]   [int] NULL,   [cst_pis_cofins_saida]     [int] NULL,	   [aliq_pis_entrada]         [decimal](15, 4) NULL,   [aliq_pis_saida]         [decimal](15, 4) NULL,   [aliq_cofins_entrada]         [decimal](15, 4) NULL,	   [aliq_cofins_saida]         [decimal](15, 4) NULL,	  [aliq_icms_saida]         [decimal](15, 4) NULL,		  [cfop_saida]         [varchar](4)  NULL,	  [data_hora_sicronizacao]    [smalldatetime]  NULL,	   [status_sincronizacao]    [varchar](1) NOT NULL DEFAULT 'N',    CONSTRAINT[PK_produto_tributacao] PRIMARY KEY CLUSTERED   (      [produto_tributacao_id] ASC   )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]   ) ON[PRIMARY]  ";
Linha_comandos.Add(comandoSql);

// Child rows keyed by produto_tributacao_id and a two-character uf. No foreign key or unique index
// is declared, so several rows may share the same id and uf.
comandoSql = @" CREATE TABLE [dbo].[produto_tributacao_icms_estado](  [produto_tributacao_icms_estado_id][int] IDENTITY(1, 1) NOT NULL,  [produto_tributacao_id] [int]  NOT NULL,  [uf] [varchar](2) NULL,  [aliq_icms_entrada]         [decimal](15, 4) NULL,		  CONSTRAINT[PK_produto_tributacao_icms_estado] PRIMARY KEY CLUSTERED  (     [produto_tributacao_icms_estado_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]  ) ON[PRIMARY]  ";
Linha_comandos.Add(comandoSql);

// Same pattern for entry values per uf. Unlike the previous table, produto_tributacao_id is
// nullable here.
comandoSql = @" CREATE TABLE [dbo].[produto_tributacao_entrada](     [produto_tributacao_entrada_id][int] IDENTITY(1, 1) NOT NULL,   [produto_tributacao_id] [int]  NULL,   [cfop_interno]   [varchar](4)  NULL,   [cfop_interestadual] [varchar](4) NULL,   [mva_interno]  [decimal](15, 4) NULL,   [mva_externo]   [decimal](15, 4) NULL,   [uf]         [varchar](2)  NULL,	  [aliq_industria]         [decimal](15, 4) NULL,   [aliq_atacado]         [decimal](15, 4) NULL,    CONSTRAINT[PK_produto_tributacao_entrada] PRIMARY KEY CLUSTERED   (      [produto_tributacao_entrada_id] ASC   )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]   ) ON[PRIMARY]  ";
Linha_comandos.Add(comandoSql);

// Cascades from promocao: deleting or renumbering a promocao row deletes or updates its
// produtos_promocao rows. WITH CHECK fails if any existing row points at a missing promocao.
comandoSql = @"ALTER TABLE [dbo].[produtos_promocao]  WITH CHECK ADD  CONSTRAINT [FK_produtos_promocao_promocao1] FOREIGN KEY([promocao_id])   REFERENCES[dbo].[promocao]([promocao_id])  ON UPDATE CASCADE  ON DELETE CASCADE ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE[dbo].[produtos_promocao]  CHECK CONSTRAINT[FK_produtos_promocao_promocao1] ";
Linha_comandos.Add(comandoSql);

// A second key on the same table, cascading from produto. Deleting a product therefore also
// removes its promotion rows.
comandoSql = @"ALTER TABLE [dbo].[produtos_promocao]  WITH CHECK ADD  CONSTRAINT [FK_produtos_promocao_promocao2] FOREIGN KEY([produto_id])   REFERENCES[dbo].[produto]([produto_id])  ON UPDATE CASCADE  ON DELETE CASCADE ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE[dbo].[produtos_promocao]  CHECK CONSTRAINT[FK_produtos_promocao_promocao2] ";
Linha_comandos.Add(comandoSql);

// Existing rows get sincronizado 'N'.
comandoSql = @"ALTER TABLE caixa_forma_pagamentos ADD sincronizado varchar(1) NOT NULL DEFAULT 'N' ";
Linha_comandos.Add(comandoSql);

// DECIMAL(12,4) holds up to 8 integer digits, e.g. 12345678.1234. Existing items get 0.0000.
comandoSql = @"ALTER TABLE nf_entrada_itens ADD quantidade_unitaria decimal(12, 4) NOT NULL DEFAULT 0.0000 ";
Linha_comandos.Add(comandoSql);

// Nullable with no default, so existing stock movements have no data_movimento.
comandoSql = @" ALTER TABLE movimenta_estoque ADD data_movimento[smalldatetime] NULL";
Linha_comandos.Add(comandoSql);

// Drops the default that carga_produto got when it was added above; the server-generated name must
// match. The next entry attaches a default of 'S'. Existing rows keep the values they already
// hold.
comandoSql = @" ALTER TABLE[dbo].[produto]   DROP CONSTRAINT[DF__produto__carga_p__256C2A11] ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE [dbo].[produto] ADD  DEFAULT ('S') FOR [carga_produto] ";
Linha_comandos.Add(comandoSql);

// Six decimal places. NOT NULL makes the change fail if any row holds NULL, and a default bound to
// the column blocks it as well.
comandoSql = @" ALTER TABLE nf_entrada_itens ALTER COLUMN preco_custo_fornecedor  DECIMAL (15, 6) NOT NULL ";
Linha_comandos.Add(comandoSql);

// WITH CHECK makes the key fail to create if any existing entry note has a fornecedor_id that is
// not a pessoa_id.
comandoSql = @"ALTER TABLE [dbo].[nf_entrada]  WITH CHECK ADD  CONSTRAINT [FK_nf_entrada_pessoa] FOREIGN KEY([fornecedor_id])  REFERENCES [dbo].[pessoa] ([pessoa_id]) ";
Linha_comandos.Add(comandoSql);

// Nullable INT with default 0, so existing companies get NULL.
comandoSql = @"ALTER TABLE empresa ADD NumeroInicial int default 0 ";
Linha_comandos.Add(comandoSql);

// NOT NULL with default '', so every existing company gets an empty Serie. The same two empresa
// columns are queued again later in the list. Whichever pair runs second fails because the columns
// already exist, and is logged.
comandoSql = @"ALTER TABLE empresa ADD Serie varchar(4) not null default '' ";
Linha_comandos.Add(comandoSql);

// Every descriptive column is NOT NULL without a default, so inserts must supply them all. Only
// the audit columns are optional.
comandoSql = @" CREATE TABLE[dbo].[plano_conta_contabil](  [plano_conta_contabil_id]   [int] IDENTITY(1,1) NOT NULL,  cod_nat_cc varchar(2) not null  , ind_cta varchar(1) not null  ,  nivel varchar(5) not null  ,  cod_cta varchar(60) not null  ,   nome_cta varchar(60) not null  ,  [data_cadastro]  [smalldatetime] NOT NULL DEFAULT(getdate()),  [usuario_cadastro_id] [int] NULL,  [data_ultima_alteracao] [smalldatetime] NULL,  [usuario_alteracao_id]  [int] NULL,  CONSTRAINT[PK_plano_conta_contabil] PRIMARY KEY CLUSTERED  (  [plano_conta_contabil_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]  ) ON[PRIMARY] ";
Linha_comandos.Add(comandoSql);

// Same audit-column layout as the chart table above.
comandoSql = @"  CREATE TABLE[dbo].[centro_custo_contabil](  [centro_custo_contabil_id]  [int] IDENTITY(1,1) NOT NULL,   [cod_ccus] [varchar](60) NOT NULL,  [nome_centro_custo_contabil] [varchar](60) NOT NULL,  [data_cadastro]  [smalldatetime] NOT NULL DEFAULT(getdate()),  [usuario_cadastro_id] [int] NULL,  [data_ultima_alteracao] [smalldatetime] NULL,  [usuario_alteracao_id]  [int] NULL,  CONSTRAINT[PK_ccentro_custo_contabil] PRIMARY KEY CLUSTERED  (   [centro_custo_contabil_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]  ) ON[PRIMARY] ";
Linha_comandos.Add(comandoSql);

// Nullable INT with default 0, so existing cfop rows get NULL. This entry runs before the CREATE
// TABLE for cfop queued further down, so it only succeeds on a database where cfop already exists.
comandoSql = @"ALTER TABLE cfop ADD plano_conta_contabil_id int NULL DEFAULT 0 ";
Linha_comandos.Add(comandoSql);

// Nullable with default '', so existing companies get NULL. The integer column in the next entry
// has no default at all.
comandoSql = @" ALTER TABLE empresa ADD ind_nat_pj_pis_cofins varchar (2)  NULL DEFAULT '' ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE empresa ADD ind_ativ_pis_cofins int  NULL ";
Linha_comandos.Add(comandoSql);

// Drops the generated default on plano_conta_contabil_id so the column can be dropped in the next
// entry. The same link is then added to cst_piscofins.
comandoSql = @" ALTER TABLE tipo_piscofins   DROP CONSTRAINT[DF__tipo_pisc__plano__0CF1894F] ";
Linha_comandos.Add(comandoSql);

comandoSql = @"ALTER TABLE  tipo_piscofins DROP COLUMN plano_conta_contabil_id  ";
Linha_comandos.Add(comandoSql);

comandoSql = @"ALTER TABLE cst_piscofins ADD plano_conta_contabil_id int NULL DEFAULT 0 ";
Linha_comandos.Add(comandoSql);

// NOT NULL with getdate(), so every existing cash movement receives the moment this statement
// runs.
comandoSql = @" ALTER TABLE caixa_movimento ADD  data_cadastro smalldatetime NOT NULL DEFAULT(getdate()) ";
Linha_comandos.Add(comandoSql);

// Widens ncm to 100 characters and keeps it NOT NULL. The change fails if any stored ncm is NULL.
comandoSql = @" ALTER TABLE  cest ALTER COLUMN[ncm][varchar](100) NOT NULL ";
Linha_comandos.Add(comandoSql);

// Unlike balanco, empresa_id is part of the CREATE here, nullable with default 1.
comandoSql = @"  CREATE TABLE[dbo].[inventario]( [inventario_id] [int] IDENTITY(1,1) NOT NULL,  [data_inventario] [date]  NOT NULL,  [nome_inventario] [varchar](80) NOT NULL,  [data_cadastro] [smalldatetime] NOT NULL DEFAULT(getdate()),  [usuario_cadastro_id]  [int] NULL,  [data_ultima_alteracao]  [smalldatetime]  NULL,  [usuario_alteracao_id]  [int] NULL,  [empresa_id]  [int] NULL DEFAULT((1)),   CONSTRAINT[PK_inventario] PRIMARY KEY CLUSTERED  (  [inventario_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]  ) ON[PRIMARY] ";
Linha_comandos.Add(comandoSql);

// preco_custo and quantidade default to 0 but remain nullable.
comandoSql = @"  CREATE TABLE[dbo].[inventario_produto](  [inventario_produto_id] [int] IDENTITY(1,1) NOT NULL,  [inventario_id] [int] NOT NULL,  [produto_id] [int] NOT NULL,  [preco_custo] [decimal](15, 4) NULL DEFAULT((0)),  [quantidade] [decimal](15, 4) NULL DEFAULT((0)),  CONSTRAINT[PK_inventario_produto] PRIMARY KEY CLUSTERED  (  [inventario_produto_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]  ) ON[PRIMARY] ";
Linha_comandos.Add(comandoSql);

// Cascades from inventario like the count tables do: deleting an inventory deletes its product
// rows.
comandoSql = @" ALTER TABLE[dbo].[inventario_produto]  WITH CHECK ADD CONSTRAINT[FK_inventario_produto_inventario] FOREIGN KEY([inventario_id])  REFERENCES[dbo].[inventario] ([inventario_id])  ON UPDATE CASCADE  ON DELETE CASCADE ";
Linha_comandos.Add(comandoSql);

comandoSql = @"ALTER TABLE[dbo].[inventario_produto]  CHECK CONSTRAINT[FK_inventario_produto_inventario] ";
Linha_comandos.Add(comandoSql);

// No cascade, so the key refuses to delete a product referenced by inventory rows.
comandoSql = @" ALTER TABLE[dbo].[inventario_produto]  WITH CHECK ADD CONSTRAINT[FK_inventario_produto_produto1] FOREIGN KEY([produto_id])  REFERENCES[dbo].[produto] ([produto_id]) ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE[dbo].[inventario_produto]  CHECK CONSTRAINT[FK_inventario_produto_produto1] ";
Linha_comandos.Add(comandoSql);

// Widens the code to 10 characters. The same width is given to NF_ENTRADA_ITENS further down.
comandoSql = @" ALTER TABLE produto ALTER COLUMN[cod_natureza_receita][varchar](10) ";
Linha_comandos.Add(comandoSql);

// dt_ini and dt_fim are varchar(8) strings, so SQL Server performs no date validation on them.
comandoSql = @" CREATE TABLE[dbo].[ajuste](   [ajuste_id] [int] IDENTITY(1,1) NOT NULL,   cod_ajur varchar(10),   desc_ajur varchar(2000),  dt_ini varchar(8),  dt_fim varchar(8),  CONSTRAINT[PK_ajuste] PRIMARY KEY CLUSTERED (  [ajuste_id] ASC )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]  ) ON[PRIMARY] ";
Linha_comandos.Add(comandoSql);

// valor is NOT NULL with default 0.00, so an insert that omits it records zero.
comandoSql = @" CREATE TABLE[dbo].[ajuste_apuracao](  [ajuste_apuracao_id] int IDENTITY(1,1) NOT NULL,  [ajuste_id] [int] NOT NULL,  data_competencia [smalldatetime] NOT NULL ,  descricao varchar(100)  NOT NULL,   valor decimal (15,2) not null default 0.00,  [data_cadastro] [smalldatetime] NOT NULL DEFAULT(getdate()),  [usuario_cadastro_id]  [int] NULL,  [data_ultima_alteracao]  [smalldatetime]  NULL,  [usuario_alteracao_id]  [int] NULL,  [empresa_id]  [int] NULL DEFAULT((1)),  CONSTRAINT[PK_ajuste_apuracao] PRIMARY KEY CLUSTERED (  [ajuste_apuracao_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY] ) ON[PRIMARY]";
Linha_comandos.Add(comandoSql);

// data_competencia is a nullable datetime, and valor defaults to 0.00.
comandoSql = @" CREATE TABLE[dbo].[sped_fiscal_saldo_icms](  [sped_fiscal_saldo_icms_id] [int] IDENTITY(1,1) NOT NULL,  data_competencia[datetime], [valor] [decimal](15, 2) NOT NULL DEFAULT((0.00)),  empresa_id [int] ,   CONSTRAINT[PK_sped_fiscal_saldo_icms] PRIMARY KEY CLUSTERED  (  [sped_fiscal_saldo_icms_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]  ) ON[PRIMARY] ";
Linha_comandos.Add(comandoSql);

// Existing inventory product rows get the current time. New rows that omit the value get their
// insert time.
comandoSql = @" ALTER TABLE inventario_produto ADD [data_cadastro]  [smalldatetime]  NOT NULL DEFAULT GETDATE() ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE inventario_produto ADD [usuario_cadastro_id] [int] NULL ";
Linha_comandos.Add(comandoSql);

// Nullable INT with default 0. Existing items get NULL, so code reading numero_item sees both NULL
// and 0; the next entry does the same for sale items.
comandoSql = @" ALTER TABLE nf_entrada_itens ADD numero_item int default 0 ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE nf_saida_itens ADD numero_item int default 0 ";
Linha_comandos.Add(comandoSql);

// Removes two foreign keys from conta_pagar_receber. Each drop is independent and fails only if
// its name is not present.
comandoSql = @"  ALTER TABLE[dbo].[conta_pagar_receber]  DROP CONSTRAINT[FK_conta_pagar_receber_pagamento] ";
Linha_comandos.Add(comandoSql);

comandoSql = @"  ALTER TABLE[dbo].[conta_pagar_receber] DROP CONSTRAINT[FK_conta_pagar_receber_terminal] ";
Linha_comandos.Add(comandoSql);

// Two nullable validity dates on cest with no default.
comandoSql = @" ALTER TABLE cest ADD data_vigencia_inicial[date] NULL";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE cest ADD data_vigencia_final[date] NULL";
Linha_comandos.Add(comandoSql);

// Adds the unit-of-measure key to sale items. WITH CHECK fails if any item carries a
// unidademedida_id that does not exist in unidade_medida.
comandoSql = @" ALTER TABLE[dbo].[nf_saida_itens]  WITH CHECK ADD CONSTRAINT[FK_nf_saida_itens_unidade_medida]  FOREIGN KEY([unidademedida_id])   REFERENCES[dbo].[unidade_medida] ([unidade_medida_id]) ";
Linha_comandos.Add(comandoSql);

comandoSql = @"  ALTER TABLE[dbo].[nf_saida_itens] CHECK CONSTRAINT[FK_nf_saida_itens_unidade_medida] ";
Linha_comandos.Add(comandoSql);

// The same key and check are queued a second time. When the earlier ADD succeeded, this ADD fails
// on the existing name and is logged, while the CHECK entry after it still runs on its own.
comandoSql = @" ALTER TABLE[dbo].[nf_saida_itens]  WITH CHECK ADD CONSTRAINT[FK_nf_saida_itens_unidade_medida]  FOREIGN KEY([unidademedida_id])   REFERENCES[dbo].[unidade_medida] ([unidade_medida_id]) ";
Linha_comandos.Add(comandoSql);

comandoSql = @"  ALTER TABLE[dbo].[nf_saida_itens] CHECK CONSTRAINT[FK_nf_saida_itens_unidade_medida] ";
Linha_comandos.Add(comandoSql);

// Entry items get the same kind of unit-of-measure key, validated against existing rows.
comandoSql = @"  ALTER TABLE[dbo].[nf_entrada_itens]  WITH CHECK ADD CONSTRAINT[FK_nf_entrada_itens_unidade_medida]   FOREIGN KEY([unidademedida_id])  REFERENCES[dbo].[unidade_medida] ([unidade_medida_id]) ";
Linha_comandos.Add(comandoSql);

comandoSql = @"ALTER TABLE[dbo].[nf_entrada_itens]  CHECK CONSTRAINT[FK_nf_entrada_itens_unidade_medida] ";
Linha_comandos.Add(comandoSql);

// Sale items get the same two three-character columns as entry items, declared nullable explicitly
// here.
comandoSql = @"ALTER TABLE[dbo].[nf_saida_itens]  ADD [tipo_credito_pis_cofins] [varchar](3) NULL ";
Linha_comandos.Add(comandoSql);

comandoSql = @"ALTER TABLE[dbo].[nf_saida_itens]  ADD [natureza_base_calculo_pis_cofins] [varchar](3) NULL ";
Linha_comandos.Add(comandoSql);

// Drops one more foreign key from conta_pagar_receber.
comandoSql = @"  ALTER TABLE[dbo].[conta_pagar_receber]  DROP CONSTRAINT[FK_conta_pagar_receber_centro_receita] ";
Linha_comandos.Add(comandoSql);

// NOT NULL with default 0, so existing entry notes hold 0 rather than NULL in nf_saida_id.
comandoSql = @" ALTER TABLE nf_entrada ADD nf_saida_id INT NOT NULL DEFAULT 0 ";
Linha_comandos.Add(comandoSql);

// setor must exist before its trigger, which is queued two entries later.
comandoSql = @" CREATE TABLE[dbo].[setor](  [setor_id] [int] IDENTITY(1,1) NOT NULL,  [nome_setor] [varchar](50) NOT NULL,  [data_cadastro] [smalldatetime]    NOT NULL DEFAULT(getdate()),  [usuario_cadastro_id] [int] NULL,  [data_ultima_alteracao]  [smalldatetime] NULL,  [usuario_alteracao_id]   [int] NULL,  CONSTRAINT[PK_setor] PRIMARY KEY CLUSTERED  (   [setor_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]  ) ON[PRIMARY] ";
Linha_comandos.Add(comandoSql);

// setor_id defaults to 0, and no foreign key ties mesa to setor. The three money columns default
// to 0.00 but stay nullable.
comandoSql = @" CREATE TABLE [dbo].[mesa](  [mesa_id] [int] IDENTITY(1,1) NOT NULL,  setor_id int NULL DEFAULT 0,  consumacao_minina decimal (15,2) NULL DEFAULT 0.00,  taxa_servico decimal (15,2) NULL DEFAULT 0.00,  couvert decimal (15,2) NULL DEFAULT 0.00,  atendimento_balcao varchar(1) DEFAULT '',  [data_cadastro] [smalldatetime] NOT NULL DEFAULT (getdate()),  [usuario_cadastro_id] [int] NULL,  [data_ultima_alteracao] [smalldatetime] NULL,  [usuario_alteracao_id] [int] NULL,  CONSTRAINT [PK_mesa] PRIMARY KEY CLUSTERED    (  [mesa_id] ASC  )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]  ) ON [PRIMARY] ";
Linha_comandos.Add(comandoSql);

// Same guard pattern with a limit of 1: only a setor_id below 1 is refused. Ids issued by the
// table's IDENTITY(1,1) start at 1, so ordinary rows are deleted by the trigger's own DELETE.
comandoSql = @" CREATE TRIGGER[dbo].[APAGA_SETOR]  ON[dbo].[setor]  INSTEAD OF DELETE      AS      DECLARE @CODIGO integer      SELECT @CODIGO = setor_id FROM deleted      IF @CODIGO< 1         BEGIN         RAISERROR ('Registro não pode ser excluído. \n Uso reservado do Sistema!',1,1)          ROLLBACK      TRAN      END;      ELSE        DELETE FROM setor WHERE setor_id = @CODIGO; ";
Linha_comandos.Add(comandoSql);

// setor_id is nullable with no key. Both nome_impressora and caminho_impressora are required.
comandoSql = @" CREATE TABLE[dbo].[impressora](  [impressora_id]    [int] IDENTITY(1,1) NOT NULL,  [setor_id] [int] ,  [nome_impressora]   [varchar](50) NOT NULL,  [caminho_impressora] [varchar](100) NOT NULL,  [data_cadastro] [smalldatetime]  NOT NULL DEFAULT(getdate()),      [usuario_cadastro_id]  [int] NULL,      [data_ultima_alteracao]  [smalldatetime]  NULL,      [usuario_alteracao_id]  [int] NULL,  CONSTRAINT[PK_impressora] PRIMARY KEY CLUSTERED  (     [impressora_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]  ) ON[PRIMARY] ";
Linha_comandos.Add(comandoSql);

comandoSql = @" CREATE TABLE[dbo].[acompanhamento](  [acompanhamento_id]   [int] IDENTITY(1,1) NOT NULL,  [grupo_id] [int] ,    [nome_acompanhamento]  [varchar](50) NOT NULL,  [data_cadastro] [smalldatetime] NOT NULL DEFAULT(getdate()),  [usuario_cadastro_id]    [int] NULL,  [data_ultima_alteracao]  [smalldatetime] NULL,  [usuario_alteracao_id]   [int] NULL,  CONSTRAINT[PK_acompanhamento] PRIMARY KEY CLUSTERED  (  [acompanhamento_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]  ) ON[PRIMARY] ";
Linha_comandos.Add(comandoSql);

// telefone is varchar(11) and comissao DECIMAL(15,2), both optional.
comandoSql = @"  CREATE TABLE[dbo].[guia](  [guia_id] [int] IDENTITY(1,1) NOT NULL,  [nome] [varchar](50) NOT NULL,  [telefone] [varchar](11)  NULL,   [comissao] DECIMAL(15,2)  NULL,  [data_cadastro]      [smalldatetime]   NOT NULL DEFAULT(getdate()),  [usuario_cadastro_id]    [int] NULL,  [data_ultima_alteracao]  [smalldatetime]   NULL,  [usuario_alteracao_id]  [int] NULL,  CONSTRAINT[PK_guia] PRIMARY KEY CLUSTERED ( [guia_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]  ) ON[PRIMARY] ";
Linha_comandos.Add(comandoSql);

// Nullable fornecedor_id with no default and no key.
comandoSql = @"ALTER  TABLE bandeira_cartao ADD fornecedor_id int ";
Linha_comandos.Add(comandoSql);

// valor_movimento, valor_conferido and data_cadastro are NOT NULL with no defaults at creation.
// Defaults for the two amounts follow in the next entries.
comandoSql = @" CREATE TABLE[dbo].[caixa_fechamento](   [caixa_fechamento_id]  [int] IDENTITY(1,1) NOT NULL,  [caixa_turnos_id] [int] NOT NULL,  [data_movimento] [date]  NULL,  [totalizador]  [varchar](100) NOT NULL,  [valor_movimento] [decimal](12, 2) NOT NULL,  [valor_conferido] [decimal](12, 2) NOT NULL,  [data_cadastro] [smalldatetime] NOT NULL,  [usuario_cadastro_id] [int] NULL,  [data_ultima_alteracao]  [smalldatetime] NULL,   [usuario_alteracao_id] [int] NULL,   CONSTRAINT[PK_caixa_fechamento] PRIMARY KEY CLUSTERED  (  [caixa_fechamento_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]   ) ON[PRIMARY] ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE[dbo].[caixa_fechamento] ADD DEFAULT((0.00)) FOR[valor_movimento] ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE[dbo].[caixa_fechamento] ADD DEFAULT((0.00)) FOR[valor_conferido] ";
Linha_comandos.Add(comandoSql);

// Cascades from caixa_turnos: deleting a shift deletes its closing rows.
comandoSql = @" ALTER TABLE[dbo].[caixa_fechamento]  WITH CHECK ADD CONSTRAINT[FK_caixa_fechamento_caixa_turnos] FOREIGN KEY([caixa_turnos_id])  REFERENCES[dbo].[caixa_turnos]([caixa_turnos_id])  ON UPDATE CASCADE   ON DELETE CASCADE ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE[dbo].[caixa_fechamento] CHECK CONSTRAINT[FK_caixa_fechamento_caixa_turnos] ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE cardapio_produto ADD preco_venda_produto VARCHAR (1)  ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE pessoa ADD tipo_entregador VARCHAR (1)  ";
Linha_comandos.Add(comandoSql);

// The same table definition is queued a second time. If the first CREATE succeeded, this one and
// the repeated defaults fail and are logged. The data_cadastro default below appears only in this
// second group.
comandoSql = @" CREATE TABLE[dbo].[caixa_fechamento](   [caixa_fechamento_id]  [int] IDENTITY(1,1) NOT NULL,  [caixa_turnos_id] [int] NOT NULL,  [data_movimento] [date]  NULL,  [totalizador]  [varchar](100) NOT NULL,  [valor_movimento] [decimal](12, 2) NOT NULL,  [valor_conferido] [decimal](12, 2) NOT NULL,  [data_cadastro] [smalldatetime] NOT NULL,  [usuario_cadastro_id] [int] NULL,  [data_ultima_alteracao]  [smalldatetime] NULL,   [usuario_alteracao_id] [int] NULL,   CONSTRAINT[PK_caixa_fechamento] PRIMARY KEY CLUSTERED  (  [caixa_fechamento_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]   ) ON[PRIMARY] ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE[dbo].[caixa_fechamento] ADD DEFAULT((0.00)) FOR[valor_movimento] ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE[dbo].[caixa_fechamento] ADD DEFAULT((0.00)) FOR[valor_conferido] ";
Linha_comandos.Add(comandoSql);

// Supplies a default for data_cadastro, so inserts can omit it.
comandoSql = @" ALTER TABLE[dbo].[caixa_fechamento] ADD DEFAULT((GETDATE())) FOR[data_cadastro] ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE[dbo].[caixa_fechamento]  WITH CHECK ADD CONSTRAINT[FK_caixa_fechamento_caixa_turnos] FOREIGN KEY([caixa_turnos_id])  REFERENCES[dbo].[caixa_turnos]([caixa_turnos_id])  ON UPDATE CASCADE   ON DELETE CASCADE ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE[dbo].[caixa_fechamento] CHECK CONSTRAINT[FK_caixa_fechamento_caixa_turnos] ";
Linha_comandos.Add(comandoSql);

// Existing shifts get conferido 'N'.
comandoSql = @"ALTER TABLE caixa_turnos ADD conferido varchar(1) NOT NULL DEFAULT 'N' ";
Linha_comandos.Add(comandoSql);

// Two nullable links from stock movements to notes, with no foreign keys.
comandoSql = @" ALTER TABLE movimenta_estoque ADD nf_saida_id int ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE movimenta_estoque ADD nf_entrada_id int ";
Linha_comandos.Add(comandoSql);

// Each new mesa column is NOT NULL with a default. Existing tables get '' for nome_mesa, 'A' for
// status_mesa and 'N' for mesa_criada.
comandoSql = @"ALTER TABLE mesa ADD nome_mesa VARCHAR(30) NOT NULL DEFAULT '' ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE mesa ADD status_mesa VARCHAR(1) NOT NULL DEFAULT 'A' ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE mesa ADD mesa_criada  VARCHAR(1) NOT NULL DEFAULT 'N' ";
Linha_comandos.Add(comandoSql);

// Gives the item column the same varchar(10) width set on produto.cod_natureza_receita earlier.
comandoSql = @" ALTER TABLE NF_ENTRADA_ITENS ALTER COLUMN cod_natureza_receita[varchar](10) NULL ";
Linha_comandos.Add(comandoSql);

// Existing groups get 'N'.
comandoSql = @" ALTER TABLE grupo ADD exiber_cardapio varchar (1) NOT NULL default 'N'";
Linha_comandos.Add(comandoSql);

// vendedor_id, guia_id, pessoa_id and turno_id are NOT NULL with no defaults, so an account cannot
// be inserted without all four. The money columns are DECIMAL(12,2), which allows up to 10 integer
// digits.
comandoSql = @" CREATE TABLE[dbo].[conta_mesa](  [conta_mesa_id] [int] IDENTITY(1,1) NOT NULL,  [nome_mesa] [varchar](30) NOT NULL,  data_movimento[smalldatetime]  NOT NULL,  vendedor_id inT NOT NULL,  guia_id inT NOT NULL,  pessoa_id  inT NOT NULL,  turno_id inT NOT NULL,  subtotal [decimal](12, 2) NULL DEFAULT 0.00,  valor_taxa_servico[decimal](12, 2) NULL DEFAULT 0.00,  valor_couvert[decimal](12, 2) NULL DEFAULT 0.00,  valor_desconto[decimal](12, 2) NULL DEFAULT 0.00,  valor_gorjeta[decimal](12, 2) NULL DEFAULT 0.00,  valor_total[decimal](12, 2) NULL DEFAULT 0.00,  conta_mesa_status VARCHAR(1) NOT NULL DEFAULT 'N',  nf_saida_id INT NULL,	 	[data_cadastro] [smalldatetime] NOT NULL DEFAULT getdate(), 	[usuario_cadastro_id] [int] NULL, 	[data_ultima_alteracao]  [smalldatetime]  NULL, 	[usuario_alteracao_id] [int] NULL,  CONSTRAINT[PK_conta_mesa] PRIMARY KEY CLUSTERED (    [conta_mesa_id] ASC )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY] ) ON[PRIMARY]";
Linha_comandos.Add(comandoSql);

// Items reference cardapio_id without a foreign key. The link to conta_mesa is added in the next
// entry.
comandoSql = @" CREATE TABLE[dbo].[conta_mesa_itens](  [conta_mesa_itens_id] [int] IDENTITY(1,1) NOT NULL,  [conta_mesa_id] [int] NOT NULL,  [cardapio_id] [int] NOT NULL,  quantidade [decimal](12, 2) NULL DEFAULT 0.00,  valor_taxa_servico[decimal](12, 2) NULL DEFAULT 0.00,  valor_couvert[decimal](12, 2) NULL DEFAULT 0.00,  valor_desconto[decimal](12, 2) NULL DEFAULT 0.00,  valor_gorjeta[decimal](12, 2) NULL DEFAULT 0.00,  preco_venda[decimal](12, 2) NULL DEFAULT 0.00,  observacoes VARCHAR(300)  NULL DEFAULT '', 	[data_cadastro] [smalldatetime] NOT NULL DEFAULT getdate(),  CONSTRAINT[PK_conta_mesa_itens] PRIMARY KEY CLUSTERED (    [conta_mesa_itens_id] ASC )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY] ) ON[PRIMARY]";
Linha_comandos.Add(comandoSql);

// Deleting a conta_mesa row deletes its items, and changing its id updates them.
comandoSql = @" ALTER TABLE[dbo].[conta_mesa_itens]  WITH CHECK ADD CONSTRAINT[FK_conta_mesa_itens_conta_mesa] FOREIGN KEY([conta_mesa_id])  REFERENCES[dbo].[conta_mesa] ([conta_mesa_id])  ON UPDATE CASCADE  ON DELETE CASCADE ";
Linha_comandos.Add(comandoSql);

comandoSql = @"  ALTER TABLE[dbo].[conta_mesa_itens]  CHECK CONSTRAINT[FK_conta_mesa_itens_conta_mesa] ";
Linha_comandos.Add(comandoSql);

// The DECIMAL(12,4) amounts default to 0.0000 and cartao defaults to 'N'. Every column except the
// key is nullable.
comandoSql = @"  CREATE TABLE[dbo].[conta_mesa_pagamentos](   [conta_mesa_pagamentos_id]   [int] IDENTITY(1,1) NOT NULL,  [valor] [decimal](12, 4) NULL DEFAULT 0.0000,  [forma_pagamento_id] [int] NULL,   [conta_mesa_id]    [int] NULL,   [troco]  [decimal](12, 4) NULL DEFAULT 0.0000,   [cartao] [varchar](1) NULL DEFAULT 'N',   [caixa_turnos_id] [int] NULL    CONSTRAINT[PK_conta_mesa_pagamentos] PRIMARY KEY CLUSTERED   (    [conta_mesa_pagamentos_id] ASC   )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]   ) ON[PRIMARY] ";
Linha_comandos.Add(comandoSql);

// Payments are deleted together with their account through ON DELETE CASCADE.
comandoSql = @" ALTER TABLE[dbo].[conta_mesa_pagamentos]  WITH CHECK ADD CONSTRAINT[FK_conta_mesa_pagamentos_conta_mesa] FOREIGN KEY([conta_mesa_id])  REFERENCES[dbo].[conta_mesa] ([conta_mesa_id])  ON UPDATE CASCADE  ON DELETE CASCADE ";
Linha_comandos.Add(comandoSql);

comandoSql = @"  ALTER TABLE[dbo].[conta_mesa_pagamentos]  CHECK CONSTRAINT[FK_conta_mesa_pagamentos_conta_mesa] ";
Linha_comandos.Add(comandoSql);

// NOT NULL with default 0, so existing card sales get empresa_id 0, whereas manifestacao_nota
// above used 1.
comandoSql = @" ALTER TABLE venda_cartao ADD empresa_id int NOT NULL default 0 ";
Linha_comandos.Add(comandoSql);

// data_hora and fuso_horario are stored as varchar(30), not date types. Apart from the key, only
// nf_saida_id is required.
comandoSql = @"  CREATE TABLE[dbo].[nf_saida_eventos](  [nf_saida_eventos_id] [int] IDENTITY(1,1) NOT NULL,  observacao VARCHAR(3000) ,   nf_saida_id INT NOT NULL,  fuso_horario VARCHAR(30) ,  data_hora VARCHAR(30) ,  uf VARCHAR(2) ,  tipo_evento VARCHAR(30) ,  usuario_cadastro_id int  CONSTRAINT[PK_nf_saida_eventos] PRIMARY KEY CLUSTERED  (    [nf_saida_eventos_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]  ) ON[PRIMARY] ";
Linha_comandos.Add(comandoSql);

// Date bounds are again kept as varchar(8).
comandoSql = @" CREATE TABLE [dbo].[credito_pis_cofins](  [credito_pis_cofins_id][int] IDENTITY(1, 1) NOT NULL,  [cod_cred] [varchar](10) NULL,  [desc_cred]  [varchar](2000) NULL,  [dt_ini] [varchar](8) NULL,  [dt_fim] [varchar](8) NULL,  CONSTRAINT[PK_credito_pis_cofins] PRIMARY KEY CLUSTERED  (    [credito_pis_cofins_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]  ) ON[PRIMARY]";
Linha_comandos.Add(comandoSql);

// The identity column is named tipo_credito_pis_cofins_id, the same name as the key of
// tipo_credito_pis_cofins, but here it is this table's own key. credito_pis_cofins_id is the link
// to credito_pis_cofins.
comandoSql = @"CREATE TABLE [dbo].[tipo_credito_pis_cofins_apuracao](  [tipo_credito_pis_cofins_id][int] IDENTITY(1, 1) NOT NULL,  [credito_pis_cofins_id] [int] NOT NULL,  [data_competencia] [smalldatetime] NOT NULL,  [descricao] [varchar](100) NOT NULL,  [valor_pis] [decimal](15, 2) NOT NULL,  [valor_cofins] [decimal](15, 2) NOT NULL,  [data_cadastro] [smalldatetime]  NOT NULL DEFAULT getdate(),  [usuario_cadastro_id] [int] NULL,  [data_ultima_alteracao] [smalldatetime]  NULL,  [usuario_alteracao_id] [int] NULL,  [empresa_id]  [int] NULL,  CONSTRAINT[PK_tipo_credito_pis_cofins_apuracao] PRIMARY KEY CLUSTERED  (     [tipo_credito_pis_cofins_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]  ) ON[PRIMARY]";
Linha_comandos.Add(comandoSql);

// Existing items get vendedor_id 0.
comandoSql = @" ALTER TABLE conta_mesa_itens ADD vendedor_id int NOT NULL default 0 ";
Linha_comandos.Add(comandoSql);

// Stores origin and destination names and account ids, all required.
comandoSql = @" CREATE TABLE [dbo].[historico_transferencia_mesa](  [historico_transferencia_mesa_id][int] IDENTITY(1, 1) NOT NULL,  [nome_mesa_origem] [varchar](30) NOT NULL,  [nome_mesa_destino] [varchar](30) NOT NULL,  conta_origem_id[int] NOT NULL,  conta_destino_id[int] NOT NULL,  [data_cadastro] [smalldatetime]  NOT NULL DEFAULT(getdate()), 	[usuario_cadastro_id]   [int] NULL,  CONSTRAINT[PK_historico_transferencia_mesa] PRIMARY KEY CLUSTERED  (    [historico_transferencia_mesa_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]  ) ON[PRIMARY] ";
Linha_comandos.Add(comandoSql);

comandoSql = @"  CREATE TABLE[dbo].[historico_transferencia_mesa_itens](  [historico_transferencia_mesa_itens_id]  [int] IDENTITY(1,1) NOT NULL,  [historico_transferencia_mesa_id] [int]  NOT NULL,  cardapio_id [int] NOT NULL,  CONSTRAINT[PK_historico_transferencia_mesa_itens] PRIMARY KEY CLUSTERED  (  [historico_transferencia_mesa_itens_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]  ) ON[PRIMARY] ";
Linha_comandos.Add(comandoSql);

// This entry and the next three add nullable commission columns with default 0.00, so existing
// menu entries and items get NULL.
comandoSql = @" ALTER TABLE cardapio ADD comissao_guia [decimal](15, 2) default 0.00 ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE cardapio ADD comissao_garcon [decimal](15, 2) default 0.00 ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE conta_mesa_itens ADD comissao_guia [decimal](15, 2) default 0.00 ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE conta_mesa_itens ADD comissao_garcon [decimal](15, 2) default 0.00 ";
Linha_comandos.Add(comandoSql);

// Nullable with default 0.00, so existing sellers get NULL.
comandoSql = @" ALTER TABLE pessoa_venda ADD comissao_venda DECIMAL (15, 2) DEFAULT 0.00";
Linha_comandos.Add(comandoSql);

// NOT NULL, so existing sale items get 0.00.
comandoSql = @"  ALTER TABLE nf_saida_itens ADD preco_venda_padrao DECIMAL (15, 2) NOT NULL DEFAULT 0.00 ";
Linha_comandos.Add(comandoSql);

comandoSql = @"  ALTER TABLE nf_saida_itens ADD TESTE DECIMAL (15, 2) NOT NULL DEFAULT 0.00 ";
Linha_comandos.Add(comandoSql);

// Widens valorparametro to 5000 characters. A sized varchar allows up to 8000, so it stays a
// regular varchar.
comandoSql = @" ALTER TABLE config ALTER COLUMN [valorparametro] [varchar](5000)  ";
Linha_comandos.Add(comandoSql);

// Existing items get status_pedido 'N'.
comandoSql = @" ALTER TABLE conta_mesa_itens ADD status_pedido VARCHAR (1) NOT NULL DEFAULT 'N' ";
Linha_comandos.Add(comandoSql);

// No foreign key to conta_mesa is declared for these rows.
comandoSql = @" CREATE TABLE[dbo].[conta_mesa_adiantamento](   [conta_mesa_adiantamento_id]   [int] IDENTITY(1,1) NOT NULL,  [conta_mesa_id] [int]  NOT NULL,  [forma_pagamento_id] [int] NOT NULL,  [valor] [decimal](12, 2) NULL DEFAULT((0.00)),	  [data_cadastro]  [smalldatetime]  NOT NULL DEFAULT(getdate()),  [usuario_cadastro_id]  [int] NULL,  [data_ultima_alteracao]  [smalldatetime]  NULL,  [usuario_alteracao_id]  [int] NULL,  CONSTRAINT[PK_conta_mesa_adiantamento] PRIMARY KEY CLUSTERED  (   [conta_mesa_adiantamento_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]  ) ON[PRIMARY] ";
Linha_comandos.Add(comandoSql);

// This entry and the next four add NOT NULL code columns to produto, each defaulting to '' for
// existing products.
comandoSql = @" ALTER TABLE produto ADD cfop_entrada VARCHAR (4) NOT NULL default '' ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE produto ADD cfop_saida_nfe VARCHAR (4) NOT NULL default '' ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE produto ADD cfop_saida_nfce VARCHAR (4) NOT NULL default '' ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE produto ADD cst_entrada VARCHAR (3) NOT NULL default '' ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE produto ADD cst_saida VARCHAR (3) NOT NULL default '' ";
Linha_comandos.Add(comandoSql);

// Existing pre-sale items get 'N'.
comandoSql = @" ALTER TABLE pre_venda_item ADD reservar_estoque  [varchar](1) NOT NULL DEFAULT('N') ";
Linha_comandos.Add(comandoSql);

// The three schedule integers default to 0, and backup_ao_sair_sistema defaults to 'N'.
comandoSql = @"  CREATE TABLE[dbo].[config_backup](  [config_backup_id]    [int] IDENTITY(1,1) NOT NULL,  [backup_ao_sair_sistema] [varchar](1) NOT NULL DEFAULT('N'), 	[backup_minutos]   [int] NOT NULL DEFAULT((0)), 	[backp_diario_hora]  [int] NOT NULL DEFAULT((0)), 	[backp_diario_minutos]    [int] NOT NULL DEFAULT((0)), 	[data_cadastro]  [smalldatetime] NOT NULL DEFAULT(getdate()), 	[usuario_cadastro_id] [int] NULL, 	[data_ultima_alteracao]  [smalldatetime] NULL, 	[usuario_alteracao_id]  [int] NULL,  CONSTRAINT[PK_config_backup] PRIMARY KEY CLUSTERED (    [config_backup_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]  ) ON[PRIMARY] ";
Linha_comandos.Add(comandoSql);

// local is required. config_backup_id is nullable, so a location row can exist without a parent.
comandoSql = @"  CREATE TABLE[dbo].[config_backup_local](  [config_backup_local_id] [int] IDENTITY(1,1) NOT NULL,  [config_backup_id] [int] NULL, [local]         [varchar](100) NOT NULL, CONSTRAINT[PK_config_backup_local] PRIMARY KEY CLUSTERED  (  [config_backup_local_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]  ) ON[PRIMARY]";
Linha_comandos.Add(comandoSql);

// Location rows are deleted together with their config_backup row.
comandoSql = @"  ALTER TABLE[dbo].[config_backup_local]  WITH CHECK ADD CONSTRAINT[FK_config_backup_local_config_backup] FOREIGN KEY([config_backup_id])  REFERENCES[dbo].[config_backup] ([config_backup_id])  ON UPDATE CASCADE  ON DELETE CASCADE ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE[dbo].[config_backup_local] CHECK CONSTRAINT[FK_config_backup_local_config_backup] ";
Linha_comandos.Add(comandoSql);

// Stores lines of up to 5000 characters, each with a four-character registro code and a cnpj.
comandoSql = @"   CREATE TABLE[dbo].[sped_filial](  [sped_filial_id] [int] IDENTITY(1,1) NOT NULL,  [registro] [varchar](4) NOT NULL,  [linha] [varchar](5000) NOT NULL,  cnpj[varchar](20) NOT NULL,  CONSTRAINT[PK_sped_filial] PRIMARY KEY CLUSTERED  (  [sped_filial_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]  ) ON[PRIMARY] ";
Linha_comandos.Add(comandoSql);

// sequencial is NOT NULL with no default, so every insert must provide it. visto starts as 'N'.
comandoSql = @"  CREATE TABLE[dbo].[historico_atualizacoes](   historico_atualizacoes_id [int] IDENTITY(1,1) NOT NULL,   descricao [varchar](5000) NOT NULL,   visto varchar(1) DEFAULT 'N' ,	   data_hora [smalldatetime] NOT NULL DEFAULT (getdate()),   sequencial int NOT NULL,   CONSTRAINT[PK_historico_atualizacoes] PRIMARY KEY CLUSTERED  (   [historico_atualizacoes_id] ASC   )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]   ) ON[PRIMARY] ";
Linha_comandos.Add(comandoSql);

// Every amount column is DECIMAL(15,2) NOT NULL with no default.
comandoSql = @"  CREATE TABLE[dbo].[credito_pressumido_estoque](  [credito_pressumido_estoque_id] [int] IDENTITY(1,1) NOT NULL,  [data_credito] [smalldatetime]  NOT NULL,  [valor_total_estoque] decimal (15,2) NOT NULL,  [base_calculo_credito] decimal (15,2) NOT NULL,  [base_calculo_credito_mensal] decimal (15,2) NOT NULL,  [aliquota_pis] decimal (15,2) NOT NULL,  [valor_credito_pis] decimal (15,2) NOT NULL,  [aliquota_cofins] decimal (15,2) NOT NULL,  [valor_credito_cofins] decimal (15,2) NOT NULL,  [data_cadastro] [smalldatetime]  NOT NULL DEFAULT(getdate()),  [usuario_cadastro_id]  [int] NULL,  [data_ultima_alteracao]  [smalldatetime]   NULL,  [usuario_alteracao_id] [int] NULL,  [empresa_id] [int] NULL,  CONSTRAINT[PK_credito_pressumido_estoque] PRIMARY KEY CLUSTERED  (    [credito_pressumido_estoque_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]  ) ON[PRIMARY] ";
Linha_comandos.Add(comandoSql);

// sincronizado is nullable with default 'N'. An index over tipo_sped, tipo, id_nota and the key is
// queued further down.
comandoSql = @" CREATE TABLE[dbo].[registro_sped](  registro_sped_id  int IDENTITY(1,1) NOT NULL,  id_nota int NOT NULL,  empresa_id int NOT NULL,  tipo VARCHAR(1) NOT NULL,  registro VARCHAR(5) NOT NULL,  data DATE NOT NULL,  linha VARCHAR(1000) ,  sincronizado VARCHAR(1) DEFAULT 'N' ,   tipo_sped VARCHAR(1) NOT NULL ,   CONSTRAINT[PK_registro_sped] PRIMARY KEY CLUSTERED  (   [registro_sped_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]  ) ON[PRIMARY] ";
Linha_comandos.Add(comandoSql);

// Nullable with no default.
comandoSql = @" ALTER TABLE produto_tributacao ADD cst_icms_saida  [varchar](3) NULL ";
Linha_comandos.Add(comandoSql);

// NOT FOR REPLICATION on the identity means rows inserted by replication agents keep the source
// ids instead of drawing new ones.
comandoSql = @"  CREATE TABLE[dbo].[conta_mesa_itens_pizza](  [conta_mesa_itens_pizza_id]  [int] IDENTITY(1,1) NOT FOR REPLICATION NOT NULL,  [conta_mesa_itens_id]  [int] NOT NULL,  [cardapio_id] [int] NOT NULL,  CONSTRAINT[PK_conta_mesa_itens_pizza] PRIMARY KEY CLUSTERED   (  [conta_mesa_itens_pizza_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]  ) ON[PRIMARY] ";
Linha_comandos.Add(comandoSql);

// cfop is itself the primary key, a varchar(4), and its DEFAULT((0)) is converted to '0'. If cfop
// already existed, this CREATE fails and the earlier ALTER adding plano_conta_contabil_id applied.
// If it did not exist, that ALTER failed and this CREATE includes the column. Either way the
// column ends up present.
comandoSql = @" CREATE TABLE[dbo].[cfop](  [cfop]  [varchar](4) NOT NULL DEFAULT((0)),  [nome_cfop] [varchar](200) NOT NULL DEFAULT(''),  [natureza_operacao_id]  [int] NOT NULL DEFAULT((0)),  [plano_conta_contabil_id]  [int] NULL DEFAULT((0)),  CONSTRAINT[PK_cfop] PRIMARY KEY CLUSTERED  (  [cfop] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]  ) ON[PRIMARY] ";
Linha_comandos.Add(comandoSql);

// WITH CHECK fails if any existing cfop row points at a missing natureza_operacao. With no
// cascade, a referenced natureza_operacao cannot be deleted.
comandoSql = @" ALTER TABLE[dbo].[cfop]  WITH CHECK ADD CONSTRAINT[FK_cfop_natureza_operacao] FOREIGN KEY([natureza_operacao_id])  REFERENCES[dbo].[natureza_operacao] ([natureza_operacao_id]) ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE[dbo].[cfop] CHECK CONSTRAINT[FK_cfop_natureza_operacao] ";
Linha_comandos.Add(comandoSql);

// Note-level FCP totals use DECIMAL(15,2), while the item-level columns below use DECIMAL(15,4)
// for the same names, and the two rate columns keep two decimals. All of them are NOT NULL with
// zero defaults.
comandoSql = @" ALTER TABLE NF_ENTRADA ADD BASE_FCP DECIMAL (15, 2) NOT NULL DEFAULT 0.00 ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE NF_ENTRADA ADD BASE_FCP_ST DECIMAL (15, 2) NOT NULL DEFAULT 0.00 ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE NF_ENTRADA ADD VALOR_FCP DECIMAL (15, 2) NOT NULL DEFAULT 0.00 ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE NF_ENTRADA ADD VALOR_FCP_ST DECIMAL (15, 2) NOT NULL DEFAULT 0.00 ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE NF_ENTRADA_ITENS ADD BASE_FCP DECIMAL (15, 4) NOT NULL DEFAULT 0.0000 ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE NF_ENTRADA_ITENS ADD BASE_FCP_ST DECIMAL (15, 4) NOT NULL DEFAULT 0.0000 ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE NF_ENTRADA_ITENS ADD VALOR_FCP DECIMAL (15, 4) NOT NULL DEFAULT 0.0000 ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE NF_ENTRADA_ITENS ADD VALOR_FCP_ST DECIMAL (15, 4) NOT NULL DEFAULT 0.0000 ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE NF_ENTRADA_ITENS ADD ALIQUOTA_FCP DECIMAL (15, 2) NOT NULL DEFAULT 0.00 ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE NF_ENTRADA_ITENS ADD ALIQUOTA_FCP_ST DECIMAL (15, 2) NOT NULL DEFAULT 0.00 ";
Linha_comandos.Add(comandoSql);

// nf_saida_id is both the primary key and the foreign key below, so each sale note has at most one
// XML row. The three XML columns start as nvarchar(max), and later entries switch them to
// varchar(max).
comandoSql = @" CREATE TABLE[dbo].[nf_saida_xml](  [nf_saida_id]  [int] NOT NULL,  [xml_retorno] [nvarchar](max) NULL,  [xml_envio]  [nvarchar](max) NULL,  [xml_cancelamento]  [nvarchar](max) NULL,  CONSTRAINT[PK_nf_saida_xml] PRIMARY KEY CLUSTERED  (  [nf_saida_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 100) ON[PRIMARY]  ) ON[PRIMARY] TEXTIMAGE_ON[PRIMARY] ";
Linha_comandos.Add(comandoSql);

// Cascades from nf_saida: deleting a note deletes its XML row.
comandoSql = @" ALTER TABLE [dbo].[nf_saida_xml]  WITH CHECK ADD  CONSTRAINT [FK_nf_saida_xml_nf_saida] FOREIGN KEY([nf_saida_id])  REFERENCES[dbo].[nf_saida]([nf_saida_id])  ON UPDATE CASCADE  ON DELETE CASCADE ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE[dbo].[nf_saida_xml]  CHECK CONSTRAINT[FK_nf_saida_xml_nf_saida] ";
Linha_comandos.Add(comandoSql);

// hora_tarefa is time(7), which keeps fractional seconds to seven digits. comando is limited to
// 200 characters.
comandoSql = @" CREATE TABLE[dbo].[agendador_tarefa](  [agendador_tarefa_id] [int] IDENTITY(1,1) NOT NULL,  [nome_tarefa] [varchar](150) NOT NULL,  [comando] [varchar](200) NOT NULL,  [data_tarefa] [date] NOT NULL,  [hora_tarefa] [time](7) NOT NULL,  [data_cadastro] [smalldatetime] NOT NULL DEFAULT (getdate()),  [usuario_cadastro_id] [int] NULL,  [data_ultima_alteracao] [smalldatetime] NULL,  [usuario_alteracao_id] [int] NULL,  [empresa_id] [int] NULL,  CONSTRAINT[PK_agendador_tarefa] PRIMARY KEY CLUSTERED  (  [agendador_tarefa_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 100) ON[PRIMARY]  ) ON[PRIMARY] ";
Linha_comandos.Add(comandoSql);

// Not unique. Queries filtering on tipo_sped alone, or on tipo_sped with tipo, can seek this
// index; a filter on id_nota alone cannot use its key order.
comandoSql = @" CREATE NONCLUSTERED INDEX [NonClusteredIndex-20180514-200707] ON [dbo].[registro_sped]   ([tipo_sped] ASC,[tipo] ASC, [id_nota] ASC, [registro_sped_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ";
Linha_comandos.Add(comandoSql);

// quantidade_anterior is DECIMAL(15,4) but quantidade_atual is DECIMAL(12,4), so the new quantity
// is limited to 8 integer digits.
comandoSql = @"  CREATE TABLE[dbo].[produto_recontagem_estoque](  [produto_recontagem_estoque_id] [int] IDENTITY(1,1) NOT FOR REPLICATION NOT NULL,  [produto_id]  [int] NOT NULL,  [local_estoque_id] [int] NULL DEFAULT((0)),  [quantidade_anterior] [decimal](15, 4) NULL DEFAULT((0.0000)),  [quantidade_atual] [decimal](12, 4) NOT NULL DEFAULT((0.0000)),   [data_cadastro]  [smalldatetime]   NOT NULL DEFAULT(getdate()),   [usuario_cadastro_id]  [int] NULL,   CONSTRAINT[PK_produto_recontagem_estoque] PRIMARY KEY CLUSTERED   (     [produto_recontagem_estoque_id] ASC   )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]   ) ON[PRIMARY] ";
Linha_comandos.Add(comandoSql);

// Same width split for prices: preco_atual is DECIMAL(12,4), up to 8 integer digits.
comandoSql = @"  CREATE TABLE[dbo].[produto_alteracao_preco](  [produto_alteracao_preco_id] [int] IDENTITY(1,1) NOT FOR REPLICATION NOT NULL,  [produto_id]  [int] NOT NULL,  [preco_anterior] [decimal](15, 4) NULL DEFAULT((0.0000)),  [preco_atual] [decimal](12, 4) NOT NULL DEFAULT((0.0000)),   [data_cadastro]  [smalldatetime]   NOT NULL DEFAULT(getdate()),   [usuario_cadastro_id]  [int] NULL,   CONSTRAINT[PK_produto_alteracao_preco] PRIMARY KEY CLUSTERED   (     [produto_alteracao_preco_id] ASC   )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]   ) ON[PRIMARY] ";
Linha_comandos.Add(comandoSql);

// Existing apuracao rows get lancamento_gerado 'N'.
comandoSql = @" ALTER TABLE tipo_credito_pis_cofins_apuracao ADD lancamento_gerado VARCHAR(1) NOT NULL DEFAULT 'N'";
Linha_comandos.Add(comandoSql);

// Existing pre-sales get orcamento_id 0.
comandoSql = @" ALTER TABLE pre_venda ADD orcamento_id int NOT NULL DEFAULT 0";
Linha_comandos.Add(comandoSql);

// Existing terminals get 'N'.
comandoSql = @"ALTER TABLE terminal_configuracao add permitir_emissao_nota_pre_venda varchar(1) NOT NULL DEFAULT  'N'";
Linha_comandos.Add(comandoSql);

// Unique indexes on pessoa_id allow each of these tables at most one row per person. Building one
// fails if a person already has two rows there.
comandoSql = @" CREATE UNIQUE NONCLUSTERED INDEX[NonClusteredIndex - 20180523 - 081746] ON[dbo].[pessoa_contato]  (  [pessoa_id] ASC   )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ";
Linha_comandos.Add(comandoSql);

comandoSql = @" CREATE UNIQUE NONCLUSTERED INDEX [NonClusteredIndex-20180523-081812] ON [dbo].[pessoa_dado_bancario]  (  [pessoa_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ";
Linha_comandos.Add(comandoSql);

comandoSql = @" CREATE UNIQUE NONCLUSTERED INDEX [NonClusteredIndex-20180523-081828] ON [dbo].[pessoa_documento]  (  [pessoa_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON)";
Linha_comandos.Add(comandoSql);

// IGNORE_DUP_KEY = ON changes what happens on a duplicate insert: the duplicate row is discarded
// with a warning instead of failing the whole insert. Example: inserting two endereco rows for one
// pessoa_id in a single statement keeps only one.
comandoSql = @" CREATE UNIQUE NONCLUSTERED INDEX [NonClusteredIndex-20160420-140512] ON [dbo].[pessoa_endereco]  (  [pessoa_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = ON, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON)";
Linha_comandos.Add(comandoSql);

comandoSql = @" CREATE UNIQUE NONCLUSTERED INDEX [NonClusteredIndex-20160420-140534] ON [dbo].[pessoa_informacao]  (  [pessoa_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = ON, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON)";
Linha_comandos.Add(comandoSql);

// Unique: at most one produto_custo row per product.
comandoSql = @" CREATE UNIQUE NONCLUSTERED INDEX[NonClusteredIndex - 20180522 - 175156] ON[dbo].[produto_custo]  (   [produto_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ";
Linha_comandos.Add(comandoSql);

// Plain non-unique indexes, so several EAN, stock, grade, kit and similar rows per product remain
// allowed.
comandoSql = @" CREATE NONCLUSTERED INDEX [NonClusteredIndex-20180523-081945] ON [dbo].[produto_ean]  (  [produto_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ";
Linha_comandos.Add(comandoSql);

comandoSql = @" CREATE NONCLUSTERED INDEX [NonClusteredIndex-20180523-081958] ON [dbo].[produto_estoque]  (  [produto_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON)";
Linha_comandos.Add(comandoSql);

comandoSql = @" CREATE NONCLUSTERED INDEX [NonClusteredIndex-20180523-082013] ON [dbo].[produto_grade]  (  [produto_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON)";
Linha_comandos.Add(comandoSql);

comandoSql = @" CREATE NONCLUSTERED INDEX [NonClusteredIndex-20180523-082050] ON [dbo].[produto_kit]  (  [produto_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON)";
Linha_comandos.Add(comandoSql);

// Unique: at most one medicamento row per product.
comandoSql = @" CREATE UNIQUE NONCLUSTERED INDEX [NonClusteredIndex-20180523-082135] ON [dbo].[produto_medicamento]  (  [produto_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON)";
Linha_comandos.Add(comandoSql);

comandoSql = @" CREATE NONCLUSTERED INDEX [NonClusteredIndex-20180523-082231] ON [dbo].[produto_semelhantes]  (  [produto_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON)";
Linha_comandos.Add(comandoSql);

// Pairs produto_id with produto_id_2 and a quantity. Both ids default to 0, and no foreign keys
// are declared.
comandoSql = @" CREATE TABLE[dbo].[produto_ficha_tecnica](  [produto_ficha_tecnica_id]  [int] IDENTITY(1,1) NOT NULL,  [produto_id] [int] NOT NULL DEFAULT((0)),  [produto_id_2] [int] NOT NULL DEFAULT((0)),  [quantidade]  [decimal](12, 4) NULL DEFAULT((0.0000)),  CONSTRAINT[PK_produto_ficha_tecnica] PRIMARY KEY CLUSTERED  (  [produto_ficha_tecnica_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]  ) ON[PRIMARY] ";
Linha_comandos.Add(comandoSql);

// status_producao is VARCHAR with no length, which in a column definition means varchar(1). Its
// default is 'A'.
comandoSql = @"  CREATE TABLE[dbo].[producao](  [producao_id]  [int] IDENTITY(1,1) NOT NULL,  [empresa_id]  [int] NOT NULL, 	[data_producao]   [smalldatetime] NOT  NULL, 	[observacao]  [varchar](500)  NULL DEFAULT(''), 	status_producao VARCHAR NOT NULL DEFAULT 'A' , 	[data_cadastro] [smalldatetime] NOT NULL DEFAULT(getdate()), 	[usuario_cadastro_id] [int] NULL, 	[data_ultima_alteracao]   [smalldatetime]  NULL, 	[usuario_alteracao_id]  [int] NULL,  CONSTRAINT[PK_producao] PRIMARY KEY CLUSTERED  (    [producao_id] ASC )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]  ) ON[PRIMARY] ";
Linha_comandos.Add(comandoSql);

// Item quantities are DECIMAL(15,2).
comandoSql = @" CREATE TABLE[dbo].[producao_item](  [producao_item_id]  [int] IDENTITY(1,1) NOT NULL,  [producao_id]  [int]  NOT NULL,  [produto_id] [int] NOT NULL,  [quantidade] [decimal](15, 2) NOT NULL,  CONSTRAINT[PK_producao_item] PRIMARY KEY CLUSTERED  (  [producao_item_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]  ) ON[PRIMARY] ";
Linha_comandos.Add(comandoSql);

// Cascade chain: deleting a producao deletes its items, and the key added two entries later
// deletes each item's insumos. One delete therefore removes all three levels.
comandoSql = @" ALTER TABLE[dbo].[producao_item]  WITH CHECK ADD CONSTRAINT[FK_producao_item_producao] FOREIGN KEY([producao_id])  REFERENCES[dbo].[producao] ([producao_id])  ON UPDATE CASCADE  ON DELETE CASCADE ";
Linha_comandos.Add(comandoSql);

comandoSql = @" CREATE TABLE[dbo].[producao_item_insumos](  [producao_item_insumos_id]  [int] IDENTITY(1,1) NOT NULL,  [producao_item_id]  [int]  NOT NULL,  [produto_id] [int] NOT NULL,  [quantidade] [decimal](15, 2) NOT NULL,  CONSTRAINT[PK_producao_item_insumos] PRIMARY KEY CLUSTERED  (  [producao_item_insumos_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]  ) ON[PRIMARY] ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE[dbo].[producao_item_insumos]  WITH CHECK ADD CONSTRAINT[FK_producao_item_insumos_producao_item] FOREIGN KEY([producao_item_id])  REFERENCES[dbo].[producao_item] ([producao_item_id])  ON UPDATE CASCADE  ON DELETE CASCADE ";
Linha_comandos.Add(comandoSql);

// Nullable code with no default. anp.codigo_anp in the next table is varchar(9).
comandoSql = @" ALTER TABLE produto ADD codigo_anp VARCHAR(20)  NULL ";
Linha_comandos.Add(comandoSql);

comandoSql = @"  CREATE TABLE[dbo].[anp](  [anp_id] [int] IDENTITY(1,1) NOT NULL,  [codigo_anp] [varchar](9) NOT NULL,  [nome_anp] [varchar](60) NOT NULL,  CONSTRAINT[PK_anp] PRIMARY KEY CLUSTERED  (  [anp_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]  ) ON[PRIMARY]";
Linha_comandos.Add(comandoSql);

// Unique on codigo_anp, so two anp rows cannot share a code. Index names only have to be unique
// within a table, so reusing this name from produto_medicamento is accepted.
comandoSql = @" CREATE UNIQUE NONCLUSTERED INDEX [NonClusteredIndex-20180523-082135] ON [dbo].[anp]  (  [codigo_anp] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON)";
Linha_comandos.Add(comandoSql);

// Unnamed defaults for data_cadastro on produto and pessoa. Each fails if that column already has
// a default.
comandoSql = @"  ALTER TABLE[dbo].[produto]  ADD DEFAULT(getdate()) FOR[data_cadastro] ";
Linha_comandos.Add(comandoSql);

comandoSql = @"  ALTER TABLE[dbo].[pessoa]  ADD DEFAULT(getdate()) FOR[data_cadastro] ";
Linha_comandos.Add(comandoSql);

// Nullable with default 0, so existing sellers get NULL.
comandoSql = @" ALTER TABLE pessoa_venda ADD forma_pagamento_id INT  NULL default 0 ";
Linha_comandos.Add(comandoSql);

// The default is written as the string '0.00', which SQL Server converts to DECIMAL 0.00 when it
// applies it.
comandoSql = @" ALTER TABLE forma_pagamento ADD valor_minimo_venda DECIMAL (15,2)  NULL default '0.00' ";
Linha_comandos.Add(comandoSql);

// Fails if any company has a NULL ie, because the column becomes NOT NULL.
comandoSql = @" ALTER TABLE empresa ALTER COLUMN ie [varchar](20) NOT NULL ";
Linha_comandos.Add(comandoSql);

// Amount and troco are DECIMAL(12,4). troco defaults to 0.0000 and cartao to 'N'.
comandoSql = @" CREATE TABLE[dbo].[pre_venda_pagamentos](  [pre_venda_pagamentos_id] [int] IDENTITY(1,1) NOT NULL,  [valor] [decimal](12, 4) NULL,  [forma_pagamento_id] [int] NULL,   [pre_venda_id] [int] NULL,  [troco] [decimal](12, 4) NULL DEFAULT((0.0000)),  [cartao] [varchar](1) NULL DEFAULT('N')  CONSTRAINT[PK_pre_venda_pagamentos] PRIMARY KEY CLUSTERED  (    [pre_venda_pagamentos_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]  ) ON[PRIMARY] ";
Linha_comandos.Add(comandoSql);

// Payments are deleted together with their pre-sale.
comandoSql = @" ALTER TABLE[dbo].[pre_venda_pagamentos]  WITH CHECK ADD CONSTRAINT[FK_pre_venda_pagamentos_pre_venda] FOREIGN KEY([pre_venda_id])  REFERENCES[dbo].[pre_venda] ([pre_venda_id])  ON UPDATE CASCADE  ON DELETE CASCADE";
Linha_comandos.Add(comandoSql);

// Nullable with default '', so existing pre-sales get NULL.
comandoSql = @" ALTER TABLE pre_venda ADD nome_cliente varchar (60)  NULL default ''";
Linha_comandos.Add(comandoSql);

// Unnamed default. Fails if data_cadastro already has one.
comandoSql = @"  ALTER TABLE[dbo].[pre_venda] ADD DEFAULT GETDATE() FOR[data_cadastro] ";
Linha_comandos.Add(comandoSql);

// Existing pre-sales get venda_externa 'N'.
comandoSql = @" ALTER TABLE pre_venda ADD venda_externa varchar (1)  NOT NULL default 'N'";
Linha_comandos.Add(comandoSql);

// These three romaneio entries drop the generated default on data_cadastro, change the column to
// NOT NULL smalldatetime, then add a new default. A bound default blocks ALTER COLUMN, which is
// why the drop runs first. The ALTER fails if any row holds NULL.
comandoSql = @" ALTER TABLE[dbo].[romaneio]   DROP CONSTRAINT[DF__romaneio__data_c__41A3B202] ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE romaneio ALTER COLUMN data_cadastro smalldatetime NOT NULL ";
Linha_comandos.Add(comandoSql);

comandoSql = @"  ALTER TABLE[dbo].[romaneio] ADD DEFAULT GETDATE() FOR[data_cadastro] ";
Linha_comandos.Add(comandoSql);

// Nullable with no default.
comandoSql = @" ALTER TABLE romaneio ADD rota_id INT NULL  ";
Linha_comandos.Add(comandoSql);

// Drop-default-then-drop-column for hora_cadastro here, and for rota_cliente in the two entries
// that follow.
comandoSql = @" ALTER TABLE[dbo].[romaneio]   DROP CONSTRAINT[DF__romaneio__hora_c__4297D63B] ";
Linha_comandos.Add(comandoSql);

comandoSql = @"  ALTER TABLE romaneio DROP COLUMN hora_cadastro ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE[dbo].[romaneio]   DROP CONSTRAINT[DF__romaneio__rota_c__40AF8DC9] ";
Linha_comandos.Add(comandoSql);

comandoSql = @"  ALTER TABLE romaneio DROP COLUMN rota_cliente ";
Linha_comandos.Add(comandoSql);

// troco and cartao are already in the pre_venda_pagamentos CREATE above. These ADDs succeed only
// where that CREATE failed because the table already existed without them; otherwise they fail and
// are logged.
comandoSql = @" ALTER TABLE pre_venda_pagamentos ADD troco decimal(12, 4) NULL DEFAULT 0.0000 ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE pre_venda_pagamentos ADD cartao varchar (1) NULL DEFAULT 'N' ";
Linha_comandos.Add(comandoSql);

// Nullable with default '', so existing sellers get NULL in both columns.
comandoSql = @" ALTER TABLE pessoa_venda ADD senha_palm varchar(20) NULL DEFAULT '' ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE pessoa_venda ADD  login_palm  varchar(20) NULL DEFAULT '' ";
Linha_comandos.Add(comandoSql);

// The ALTER comes before the default because a bound default would block it. The next entry then
// attaches a default of 0.00.
comandoSql = @" ALTER TABLE nf_saida_itens ALTER COLUMN valor_desconto decimal (12, 2) ";
Linha_comandos.Add(comandoSql);

comandoSql = @"  ALTER TABLE nf_saida_itens ADD DEFAULT 0.00 FOR[valor_desconto] ";
Linha_comandos.Add(comandoSql);

// A stored cep longer than 8 characters makes the statement fail rather than truncate.
comandoSql = @" ALTER TABLE pessoa_endereco ALTER COLUMN cep [varchar](8)  ";
Linha_comandos.Add(comandoSql);

// Prefix ranges with a country name. pais defaults to ''.
comandoSql = @" CREATE TABLE[dbo].[tabela_gs1](  [tabela_gs1_id] [int] IDENTITY(1,1) NOT NULL,  [prefixo_inicial] int NULL,  [prefixo_final] [int] NULL,   [ind_esp] [int] NULL,  [pais] [varchar](60) null default('')  CONSTRAINT[PK_tabela_gs1] PRIMARY KEY CLUSTERED  (    [tabela_gs1_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]  ) ON[PRIMARY] ";
Linha_comandos.Add(comandoSql);

// Unique on pais. Two rows with the same country name are rejected, and so are two rows that both
// keep the default ''.
comandoSql = @" CREATE UNIQUE NONCLUSTERED INDEX [NonClusteredIndex-20180523-082135] ON [dbo].[tabela_gs1]  (  [pais] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON)";
Linha_comandos.Add(comandoSql);

// Drops one more foreign key from conta_pagar_receber.
comandoSql = @" ALTER TABLE[dbo].[conta_pagar_receber] DROP CONSTRAINT[FK_conta_pagar_receber_pessoa1] ";
Linha_comandos.Add(comandoSql);

// Second copy of the NumeroInicial and Serie additions. On a database where the earlier pair
// succeeded, both fail and are logged.
comandoSql = @" ALTER TABLE empresa ADD NumeroInicial int default 0 ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE empresa ADD Serie varchar(4) not null default ''  ";
Linha_comandos.Add(comandoSql);

// DECIMAL(15,4) with a default written as 0.00. Existing notes get zero, and so do existing items
// in the next entry.
comandoSql = @" ALTER TABLE NF_ENTRADA ADD valor_icms_desonerado DECIMAL (15, 4) NOT NULL DEFAULT 0.00 ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE NF_ENTRADA_ITENS ADD valor_icms_desonerado DECIMAL (15, 4) NOT NULL DEFAULT 0.00 ";
Linha_comandos.Add(comandoSql);

// Moves the three XML columns from nvarchar(max) to varchar(max). Characters that the column's
// code page cannot represent do not survive the conversion.
comandoSql = @" ALTER TABLE nf_saida_xml ALTER COLUMN xml_retorno varchar(max) ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE nf_saida_xml ALTER COLUMN xml_envio varchar(max) ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE nf_saida_xml ALTER COLUMN xml_cancelamento varchar(max) ";
Linha_comandos.Add(comandoSql);

// descricao and link are both required, each up to 300 characters.
comandoSql = @" CREATE TABLE[dbo].[video_aula](  [video_aula_id] [int] IDENTITY(1,1) NOT NULL,  [descricao] [varchar](300) NOT NULL,  [link] [varchar](300) NOT NULL,  CONSTRAINT[PK_video_aula] PRIMARY KEY CLUSTERED  ( [video_aula_id] ASC )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]  ) ON[PRIMARY] ";
Linha_comandos.Add(comandoSql);

// Drops generated defaults on produto and conta_pagar_receber. The ALTER COLUMN entries that
// follow would otherwise be blocked on any column that still has a bound default.
comandoSql = @"ALTER TABLE[dbo].[produto] DROP CONSTRAINT[DF__produto__observa__45943E77]";
Linha_comandos.Add(comandoSql);

comandoSql = @"ALTER TABLE[dbo].[produto] DROP CONSTRAINT[DF__produto__caminho__41C3AD93]";
Linha_comandos.Add(comandoSql);

comandoSql = @"ALTER TABLE[dbo].[conta_pagar_receber] DROP CONSTRAINT[DF__conta_pag__obser__75CD617E]";
Linha_comandos.Add(comandoSql);

// Each entry in this run sets a type and allows NULL. Shortening a column below the length of a
// stored value fails instead of truncating.
comandoSql = @" ALTER TABLE manifestacao_nota ALTER COLUMN xml_envio varchar(max) null";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE pre_venda ALTER COLUMN observacao varchar(1000) null";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE conta_pagar_receber ALTER COLUMN observacao varchar(1000) null";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE conta_movimentacao ALTER COLUMN observacao varchar(500) null";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE produto ALTER COLUMN caminhoFoto varchar(500) null";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE produto ALTER COLUMN observacao varchar(500) null";
Linha_comandos.Add(comandoSql);

// Person observations become varchar(max) and nullable.
comandoSql = @" ALTER TABLE pessoa_informacao ALTER COLUMN observacao varchar(max) null";
Linha_comandos.Add(comandoSql);

// The nf_saida XML columns become varchar(max) and nullable, matching nf_saida_xml.
comandoSql = @" ALTER TABLE nf_saida ALTER COLUMN xml_retorno varchar(max) null";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE nf_saida ALTER COLUMN xml_envio varchar(max) null ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE nf_saida ALTER COLUMN xml_cancelamento varchar(max) null ";
Linha_comandos.Add(comandoSql);

// Drops four columns from nf_saida. Each drop fails on its own if its column is absent or still
// has a bound default.
comandoSql = @"ALTER TABLE[dbo].[nf_saida] DROP COLUMN TesteXMl";
Linha_comandos.Add(comandoSql);

comandoSql = @"ALTER TABLE[dbo].[nf_saida] DROP COLUMN TesteXMl1";
Linha_comandos.Add(comandoSql);

comandoSql = @"ALTER TABLE[dbo].[nf_saida] DROP COLUMN xml_nfe";
Linha_comandos.Add(comandoSql);

comandoSql = @"ALTER TABLE[dbo].[nf_saida] DROP COLUMN xm_retorno";
Linha_comandos.Add(comandoSql);

// Drops a generated default on nf_entrada.
comandoSql = @"ALTER TABLE[dbo].[nf_entrada] DROP CONSTRAINT[DF__nf_entrad__obser__0CDAE408]";
Linha_comandos.Add(comandoSql);

// This ALTER runs before the nf_saida observacao default is dropped further down, and the same
// ALTER is queued again after that drop.
comandoSql = @" ALTER TABLE nf_saida ALTER COLUMN observacao varchar(max) null";
Linha_comandos.Add(comandoSql);

// Fails if any item holds NULL in ALIQUOTA_FCP or if a default is already bound to it. The next
// entry adds a 0.0000 default.
comandoSql = @" ALTER TABLE nf_saida_itens ALTER COLUMN ALIQUOTA_FCP DECIMAL (15, 4) NOT NULL  ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE[dbo].[nf_saida_itens]   ADD DEFAULT((0.0000)) FOR[ALIQUOTA_FCP] ";
Linha_comandos.Add(comandoSql);

// FILLFACTOR = 90 leaves 10 percent of each leaf page free when the index is built, so later
// inserts cause fewer page splits.
comandoSql = @" create nonclustered index SK01_nf_saida_itens on nf_saida_itens(nf_saida_id)with(FILLFACTOR = 90) ";
Linha_comandos.Add(comandoSql);

comandoSql = @" create nonclustered index SK01_nf_entrada_itens on nf_entrada_itens(nf_entrada_id) with(FILLFACTOR = 90) ";
Linha_comandos.Add(comandoSql);

comandoSql = @"ALTER TABLE[dbo].[nf_saida] DROP CONSTRAINT[DF__nf_saida__observ__70099B30]";
Linha_comandos.Add(comandoSql);

comandoSql = @"  alter table nf_saida alter column observacao varchar(max) null";
Linha_comandos.Add(comandoSql);

// These six index entries name the database in a three-part name. They succeed only where a
// database of that exact name holds these tables, whatever database the connection is using.
comandoSql = @"  CREATE NONCLUSTERED INDEX[SK01_nf_saida_pagamentos] ON[diamante].[dbo].[nf_saida_pagamentos]([nf_saida_id]) WITH(FILLFACTOR = 95) ";
Linha_comandos.Add(comandoSql);

comandoSql = @" CREATE NONCLUSTERED INDEX[SK01_venda_cartao] ON[diamante].[dbo].[venda_cartao]([nf_saida_id], [forma_pagamento_id]) WITH(FILLFACTOR= 95) ";
Linha_comandos.Add(comandoSql);

// INCLUDE stores the listed columns in the index leaf. A query that filters on caixa_turnos_id and
// reads only those columns does not need the base table.
comandoSql = @" CREATE NONCLUSTERED INDEX[SK01_caixa_movimento] ON[diamante].[dbo].[caixa_movimento] ([caixa_turnos_id]) INCLUDE([nf_saida_id], [tipo_movimento], [valor_movimento]) WITH(FILLFACTOR= 95) ";
Linha_comandos.Add(comandoSql);

comandoSql = @" CREATE NONCLUSTERED INDEX[SK01_caixa_forma_pagamentos] ON[diamante].[dbo].[caixa_forma_pagamentos] ([caixa_turnos_id]) INCLUDE([forma_pagamento_id], [valor_forma_pagamentos]) WITH(FILLFACTOR= 95)";
Linha_comandos.Add(comandoSql);

comandoSql = @" CREATE NONCLUSTERED INDEX[SK01_produto] ON[diamante].[dbo].[produto] ([nome_produto],[inativo]) INCLUDE([produto_id], [ean_principal], [referencia], [unidade_medida_id]) WITH(FILLFACTOR= 95)";
Linha_comandos.Add(comandoSql);

comandoSql = @" CREATE NONCLUSTERED INDEX[SK01_natureza_receita_sped] ON[diamante].[dbo].[natureza_receita_sped] ([tipo_pis_cofins_id], [codigo_natureza_receita],[data_final]) WITH(FILLFACTOR= 95)";
Linha_comandos.Add(comandoSql);

// For each of these person tables, the primary key is dropped first and then the surrogate id
// column it covered, because a column in a primary key cannot be dropped. New primary keys on
// pessoa_id are queued further down.
comandoSql = @"  ALTER TABLE[dbo].[pessoa_contato] DROP CONSTRAINT[PK_pessoa_contato] ";
Linha_comandos.Add(comandoSql);

comandoSql = @"  ALTER TABLE pessoa_contato DROP COLUMN pessoa_contato_id ";
Linha_comandos.Add(comandoSql);

comandoSql = @"  ALTER TABLE [dbo].[pessoa_documento] DROP CONSTRAINT [PK_pessoa_documento] ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE pessoa_documento DROP COLUMN pessoa_documento_id ";
Linha_comandos.Add(comandoSql);

comandoSql = @"  ALTER TABLE [dbo].[pessoa_endereco] DROP CONSTRAINT [PK_pessoa_endereco] ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE pessoa_endereco DROP COLUMN pessoa_endereco_id ";
Linha_comandos.Add(comandoSql);

comandoSql = @"  ALTER TABLE [dbo].[pessoa_informacao] DROP CONSTRAINT [PK_pessoa_informacao] ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE pessoa_informacao DROP COLUMN pessoa_informacao_id ";
Linha_comandos.Add(comandoSql);

comandoSql = @"  ALTER TABLE [dbo].[pessoa_venda] DROP CONSTRAINT [PK_pessoa_venda] ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE pessoa_venda DROP COLUMN pessoa_venda_id ";
Linha_comandos.Add(comandoSql);

// A primary key on pessoa_id needs every pessoa_id to be non-null and unique in the table. For
// contato, documento, endereco and informacao, the unique indexes created earlier already hold the
// uniqueness part. pessoa_representante gets a key with no drop step before it.
comandoSql = @" ALTER TABLE pessoa_informacao ADD CONSTRAINT pk_pessoa_informacao_pessoa_id PRIMARY KEY (pessoa_id) ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE pessoa_contato ADD CONSTRAINT pk_pessoa_contato_pessoa_id PRIMARY KEY (pessoa_id) ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE pessoa_documento ADD CONSTRAINT pk_pessoa_documento_pessoa_id PRIMARY KEY (pessoa_id) ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE pessoa_representante ADD CONSTRAINT pk_pessoa_representante_pessoa_id PRIMARY KEY (pessoa_id) ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE pessoa_venda ADD CONSTRAINT pk_pessoa_venda_pessoa_id PRIMARY KEY (pessoa_id) ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE pessoa_endereco ADD CONSTRAINT pk_pessoa_endereco_pessoa_id PRIMARY KEY (pessoa_id) ";
Linha_comandos.Add(comandoSql);

// Same drop-key-then-drop-id sequence for produto_custo and produto_medicamento, queued before the
// entries that add keys on produto_id.
comandoSql = @"  ALTER TABLE [dbo].[produto_custo] DROP CONSTRAINT [PK_produto_custo] ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE produto_custo DROP COLUMN produto_custo_id ";
Linha_comandos.Add(comandoSql);

comandoSql = @"  ALTER TABLE [dbo].[produto_medicamento] DROP CONSTRAINT [PK_produto_medicamento] ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE produto_medicamento DROP COLUMN produto_medicamento_id ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE produto_custo ADD CONSTRAINT pk_pessoa_venda_pessoa_id PRIMARY KEY (produto_id) ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE produto_medicamento ADD CONSTRAINT pk_pessoa_endereco_pessoa_id PRIMARY KEY (produto_id) ";
Linha_comandos.Add(comandoSql);

// SK02 keys on ean_principal then inativo, so EAN lookups can seek it. SK01 above keys on
// nome_produto instead.
comandoSql = @"  CREATE NONCLUSTERED INDEX[SK02_produto] ON[dbo].[produto]  (  [ean_principal] ASC,  [inativo]  ASC  )  INCLUDE(  [nome_produto],  [referencia],  [unidade_medida_id]) WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF,  SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON,  ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 95) ";
Linha_comandos.Add(comandoSql);

// cidade's key moves from cidade_id to cod_cidade in four steps: drop the key, drop the column,
// make cod_cidade varchar(7) NOT NULL, then add the key. The ALTER must come before the key
// because a primary key column cannot be nullable. Duplicate cod_cidade values make the last step
// fail.
comandoSql = @"  ALTER TABLE [dbo].[cidade] DROP CONSTRAINT [PK_cidade] ";
Linha_comandos.Add(comandoSql);

comandoSql = @"  ALTER TABLE cidade DROP COLUMN cidade_id  ";
Linha_comandos.Add(comandoSql);

comandoSql = @" alter TABLE cidade alter column cod_cidade varchar(7) not null ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE cidade ADD CONSTRAINT pk_cidade_cod_cidade PRIMARY KEY (cod_cidade) ";
Linha_comandos.Add(comandoSql);

// Overlapping indexes on pessoa lead with different columns: razao_social, nome_pessoa or
// pessoa_id. Each of those searches can therefore seek, with inativo and the type flags as later
// key columns.
comandoSql = @" CREATE NONCLUSTERED INDEX[idx_razao_social_tipo] ON[dbo].[pessoa]  (    [razao_social] ASC , [inativo]          ASC , tipo_fornecedor asc, tipo_cliente asc , tipo_transportador asc,  tipo_fabricante asc 	 ) INCLUDE(     [nome_pessoa] ,     [empresa_id]     ) WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF,  SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF,  ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 95)";
Linha_comandos.Add(comandoSql);

comandoSql = @" CREATE NONCLUSTERED INDEX[idx_nome_pessoa_tipo] ON[dbo].[pessoa]  (  [nome_pessoa] ASC , [inativo]        ASC , tipo_fornecedor asc, tipo_cliente asc , tipo_transportador asc,  tipo_fabricante asc , tipo_funcionario asc, tipo_emitente  asc ,  tipo_vendedor asc,  tipo_tecnico asc ,  tipo_entregador asc  )  INCLUDE(     [razao_social] ,     [empresa_id]     ) WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF,  SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF,  ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 95) ";
Linha_comandos.Add(comandoSql);

comandoSql = @" CREATE NONCLUSTERED INDEX[idx_pessoa_razao_social] ON[dbo].[pessoa]  (    [razao_social] ASC,     [inativo]         ASC  )  INCLUDE(     [nome_pessoa],     [empresa_id]     ) WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF,  SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF,  ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 95) ";
Linha_comandos.Add(comandoSql);

comandoSql = @" CREATE NONCLUSTERED INDEX[idx_pessoa_nome_pessoa] ON[dbo].[pessoa]  (     [nome_pessoa] ASC,     [inativo]         ASC  )  INCLUDE(     [razao_social] ,     [empresa_id]     ) WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF,  SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF,  ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 95) ";
Linha_comandos.Add(comandoSql);

comandoSql = @" CREATE NONCLUSTERED INDEX[idx_pessoa_id] ON[dbo].[pessoa]  (      [pessoa_id] ASC,  [inativo]     ASC   )  INCLUDE(     [nome_pessoa] ,     [razao_social] ,     [empresa_id]     ) WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF,  SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF,  ONLINE = OFF, ALLOW_ROW_LOCKS = ON,  ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 95) ";
Linha_comandos.Add(comandoSql);

// Covering indexes on pessoa_id for the contact and document tables, including their phone and
// document columns.
comandoSql = @"  CREATE NONCLUSTERED INDEX[idx_pessoa_contato] ON[dbo].[pessoa_contato]  (    [pessoa_id] ASC  )  INCLUDE(     [telefone_comercial] , 	telefone_residencial, 	telefone_celular 	) WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF,  SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF,  ONLINE = OFF, ALLOW_ROW_LOCKS = ON,  ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 95) ";
Linha_comandos.Add(comandoSql);

comandoSql = @" CREATE NONCLUSTERED INDEX[idx_pessoa_documento] ON[dbo].[pessoa_documento]  (     [pessoa_id] ASC  )  INCLUDE(     [cpfcnpj] , 	ie, 	im, 	rg 	) WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF,  SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF,  ONLINE = OFF, ALLOW_ROW_LOCKS = ON,  ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 95) ";
Linha_comandos.Add(comandoSql);

// nf_saida indexes keyed on company and fiscal fields. The long INCLUDE lists let reads of those
// columns stay inside the index, at the cost of a larger index to maintain on every write.
comandoSql = @" CREATE NONCLUSTERED INDEX[idx_nf_saida_concentrador] ON[dbo].[nf_saida] (empresa_id asc,       [serie] ASC,    modelo asc,    status_sefaz asc  )  INCLUDE(  pessoa_id  ) WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF,  SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF,  ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 95) ";
Linha_comandos.Add(comandoSql);

// nf_saida_id DESC after empresa_id orders each company's notes from the highest id down inside
// the index.
comandoSql = @"  CREATE NONCLUSTERED INDEX[idx_nf_saida_empresa_id] ON[dbo].[nf_saida]  (    [empresa_id] ASC ,  nf_saida_id DESC	  )  INCLUDE(  pessoa_id,  data_emissao,  data_saida,  modelo,  serie,  subserie,  numero_nota,  valor_nf,  valor_produtos,  valor_frete,  valor_ipi,  valor_despesas,  valor_seguro,  valor_desconto,  valor_icms,  valor_icms_st,  valor_iss,  valor_pis,  valor_cofins,  base_icms,  base_icms_st,  status_nf_saida,  chavenfe,  status_sefaz,  recibo_sefaz,  protocolo_sefaz  ) WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF,  SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF,  ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 95) ";
Linha_comandos.Add(comandoSql);

comandoSql = @"  CREATE NONCLUSTERED INDEX[idx_nf_saida_modelo_serie_numero] ON[dbo].[nf_saida]  (   [numero_nota] ASC ,  [serie]     ASC ,  modelo asc,  subserie asc	  )  INCLUDE(  chavenfe ,  valor_nf ,  data_emissao  ) WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF,  SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF,  ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 95)";
Linha_comandos.Add(comandoSql);

comandoSql = @"  CREATE NONCLUSTERED INDEX[idx_nf_saida_sped01] ON[dbo].[nf_saida]  (  [empresa_id] ASC ,  data_emissao ASC,  modelo ASC,   status_sefaz ASC  )  INCLUDE(  pessoa_id,  data_saida,  serie,  subserie,  numero_nota,  valor_nf,  valor_produtos,  valor_frete,   valor_ipi,   valor_despesas,   valor_seguro,  valor_desconto,  valor_icms,   valor_icms_st,  valor_iss,  valor_pis,  valor_cofins,  base_icms,  base_icms_st,  status_nf_saida,  chavenfe,  tipo_frete,  natureza_operacao_id  ) WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF,  SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF,  ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 95) ";
Linha_comandos.Add(comandoSql);

// xml_envio is an included column. Max-length types are allowed in INCLUDE but not in the index
// key.
comandoSql = @" CREATE NONCLUSTERED INDEX[idx_manifestacao_nota] ON[dbo].[manifestacao_nota]  (  empresa_id asc,  manifestacao_nota_id DESC  )  INCLUDE(  chave_nfe,  serie,  numero_nota,  cpfcnpj_emitente,  razao_social,  ie,  data_emissao,  tipo_operacao,   valor_nf,  situacao_nfe,  nsu,  aceito,  nota_lancada,  xml_envio  ) WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 95) ";
Linha_comandos.Add(comandoSql);

// Several required ids have no defaults. conta_bancaria_id and emitente_id default to 0.
comandoSql = @" CREATE TABLE[dbo].[pre_venda_fatura](  [pre_venda_fatura_id] [int] IDENTITY(1,1) NOT NULL,  [pre_venda_id] [int] NOT NULL,  [tipo] [varchar](3) NOT NULL DEFAULT(''),  [pessoa_id] [int] NOT NULL,  [plano_conta_id] [int] NOT NULL,  [centro_receita_id] [int] NOT NULL,  [tipo_documento_id] [int] NOT NULL,  [data_vencimento] [date]  NOT NULL,  [numero_documento] [varchar](20) NOT NULL DEFAULT(''),	  [valor] [decimal](12, 4) NULL,  [conta_bancaria_id] [int] NULL DEFAULT((0)),  [agencia] [varchar](20) NULL DEFAULT(''),  [banco_id] [int] NULL,  [emitente_id] [int] NULL DEFAULT((0)),  [conta_emitente] [varchar](15) NULL DEFAULT(''),  [departamento_id] [int] NULL,  CONSTRAINT[PK_pre_venda_fatura] PRIMARY KEY CLUSTERED  (    [pre_venda_fatura_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 100) ON[PRIMARY]  ) ON[PRIMARY] ";
Linha_comandos.Add(comandoSql);

// Invoices are deleted together with their pre-sale.
comandoSql = @"  ALTER TABLE[dbo].[pre_venda_fatura]  WITH CHECK ADD CONSTRAINT[FK_pre_venda_fatura_pre_venda] FOREIGN KEY([pre_venda_id])  REFERENCES[dbo].[pre_venda] ([pre_venda_id])  ON UPDATE CASCADE  ON DELETE CASCADE ";
Linha_comandos.Add(comandoSql);

comandoSql = @" ALTER TABLE[dbo].[pre_venda_fatura] CHECK CONSTRAINT[FK_pre_venda_fatura_pre_venda] ";
Linha_comandos.Add(comandoSql);

// Last entry of the version-gated block. Existing backup configurations get compressao_dados 'S'.
comandoSql = @"ALTER TABLE config_backup add compressao_dados varchar(1) NOT NULL DEFAULT  'S'";
Linha_comandos.Add(comandoSql);

}

            // From here on, entries are queued on every call, whatever Modulo and Versao are. On a
            // database that already has these changes, each of these statements fails again and is
            // logged on every run.
            comandoSql = @" ALTER TABLE forma_pagamento ADD percentual_desconto DECIMAL (15,2)  NULL default 0.00 ";
            Linha_comandos.Add(comandoSql);

            // Nullable with default 0.00, so existing pre-sale payments get NULL.
            comandoSql = @" ALTER TABLE pre_venda_pagamentos ADD percentual_desconto DECIMAL (15,2)  NULL default 0.00 ";
            Linha_comandos.Add(comandoSql);

            // pessoa_id is the primary key, so each person has at most one card code.
            comandoSql = @" CREATE TABLE[dbo].[pessoa_cartao](  [pessoa_id][int] NOT NULL,  [codigo_cartao] [varchar](14) NULL,   CONSTRAINT[pk_pessoa_cartao_id] PRIMARY KEY CLUSTERED  (  [pessoa_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 100) ON[PRIMARY]  ) ON[PRIMARY] ";
            Linha_comandos.Add(comandoSql);

            // WITH NOCHECK adds the key without validating rows already present. The CHECK
            // CONSTRAINT that follows enables it for later inserts and updates. Deletes and key
            // updates cascade from pessoa.
            comandoSql = @" ALTER TABLE[dbo].[pessoa_cartao]  WITH NOCHECK ADD CONSTRAINT[FK_pessoa_cartao] FOREIGN KEY([pessoa_id])  REFERENCES[dbo].[pessoa] ([pessoa_id])  ON UPDATE CASCADE  ON DELETE CASCADE ";
            Linha_comandos.Add(comandoSql);

            comandoSql = @" ALTER TABLE [dbo].[pessoa_cartao] CHECK CONSTRAINT [FK_pessoa_cartao] ";
            Linha_comandos.Add(comandoSql);

            // quantidade_maxima and percentual_desconto are NOT NULL with no defaults at creation.
            // The next two entries add 0.0000 defaults.
            comandoSql = @" CREATE TABLE[dbo].[produto_cartao_desconto](  [produto_cartao_desconto_id]  [int] IDENTITY(1,1) NOT NULL,  [produto_id] [int] NOT NULL,  [quantidade_maxima] [decimal](15, 4) NOT NULL ,  [percentual_desconto]  [decimal](12, 4) NOT NULL,  CONSTRAINT[PK_produto_cartao_desconto] PRIMARY KEY CLUSTERED  (  [produto_cartao_desconto_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 100) ON[PRIMARY]  ) ON[PRIMARY] ";
            Linha_comandos.Add(comandoSql);

            comandoSql = @" ALTER TABLE[dbo].[produto_cartao_desconto]  ADD DEFAULT((0.0000)) FOR[quantidade_maxima] ";
            Linha_comandos.Add(comandoSql);

            comandoSql = @" ALTER TABLE[dbo].[produto_cartao_desconto]  ADD DEFAULT((0.0000)) FOR[percentual_desconto] ";
            Linha_comandos.Add(comandoSql);

            // Discount rows are deleted together with their product.
            comandoSql = @" ALTER TABLE[dbo].[produto_cartao_desconto]  WITH CHECK ADD CONSTRAINT[FK_produto_cartao_desconto] FOREIGN KEY([produto_id])  REFERENCES[dbo].[produto] ([produto_id])  ON UPDATE CASCADE  ON DELETE CASCADE ";
            Linha_comandos.Add(comandoSql);

            comandoSql = @" ALTER TABLE[dbo].[produto_cartao_desconto]  CHECK CONSTRAINT[FK_produto_cartao_desconto] ";
            Linha_comandos.Add(comandoSql);

            // Adds cascading product keys to the kit, combo, validade and recount tables. WITH
            // CHECK makes each one fail if existing rows reference missing products, and each
            // fails on later runs because its name already exists.
            comandoSql = @" ALTER TABLE[dbo].[produto_kit]  WITH CHECK ADD CONSTRAINT[FK_produto_kit] FOREIGN KEY([produto_id])  REFERENCES[dbo].[produto] ([produto_id])  ON UPDATE CASCADE  ON DELETE CASCADE ";
            Linha_comandos.Add(comandoSql);

            comandoSql = @" ALTER TABLE[dbo].[produto_kit]  CHECK CONSTRAINT[FK_produto_kit] ";
            Linha_comandos.Add(comandoSql);

            comandoSql = @" ALTER TABLE[dbo].[produto_promocao_combo]  WITH CHECK ADD CONSTRAINT[FK_produto_promocao_combo] FOREIGN KEY([produto_id])  REFERENCES[dbo].[produto] ([produto_id])  ON UPDATE CASCADE  ON DELETE CASCADE ";
            Linha_comandos.Add(comandoSql);

            comandoSql = @" ALTER TABLE[dbo].[produto_promocao_combo]  CHECK CONSTRAINT[FK_produto_promocao_combo] ";
            Linha_comandos.Add(comandoSql);

            comandoSql = @" ALTER TABLE[dbo].[produto_validade]  WITH CHECK ADD CONSTRAINT[FK_produto_validade] FOREIGN KEY([produto_id])  REFERENCES[dbo].[produto] ([produto_id])  ON UPDATE CASCADE  ON DELETE CASCADE ";
            Linha_comandos.Add(comandoSql);

            comandoSql = @" ALTER TABLE[dbo].[produto_validade]  CHECK CONSTRAINT[FK_produto_validade] ";
            Linha_comandos.Add(comandoSql);

            comandoSql = @" ALTER TABLE[dbo].[produto_recontagem_estoque]  WITH CHECK ADD CONSTRAINT[FK_produto_recontagem_estoque] FOREIGN KEY([produto_id])  REFERENCES[dbo].[produto] ([produto_id])  ON UPDATE CASCADE  ON DELETE CASCADE ";
            Linha_comandos.Add(comandoSql);

            comandoSql = @" ALTER TABLE[dbo].[produto_recontagem_estoque]  CHECK CONSTRAINT[FK_produto_recontagem_estoque] ";
            Linha_comandos.Add(comandoSql);


            // Nullable with default 0, so existing pre-sales get NULL.
            comandoSql = @" ALTER TABLE pre_venda ADD tipo_documento_fiscal_id INT DEFAULT 0 ";
            Linha_comandos.Add(comandoSql);

            // Four nullable DECIMAL(15,4) amounts on entry notes with default 0. Existing notes
            // get NULL; notes inserted later without values get 0.
            comandoSql = @" ALTER TABLE nf_entrada ADD valor_frete_nao_incluso DECIMAL (15, 4) DEFAULT 0 ";
            Linha_comandos.Add(comandoSql);

            comandoSql = @" ALTER TABLE nf_entrada ADD valor_despesa_nao_incluso DECIMAL (15, 4) DEFAULT 0 ";
            Linha_comandos.Add(comandoSql);

            comandoSql = @" ALTER TABLE nf_entrada ADD valor_icms_st_nao_incluso DECIMAL (15, 4) DEFAULT 0 ";
            Linha_comandos.Add(comandoSql);

            comandoSql = @" ALTER TABLE nf_entrada ADD valor_seguro_nao_incluso DECIMAL (15, 4) DEFAULT 0 ";
            Linha_comandos.Add(comandoSql);

            // The same four amounts on entry items, with the same NULL-for-existing behavior.
            comandoSql = @" ALTER TABLE nf_entrada_itens ADD valor_frete_nao_incluso DECIMAL (15, 4) DEFAULT 0 ";
            Linha_comandos.Add(comandoSql);


            comandoSql = @" ALTER TABLE nf_entrada_itens ADD valor_despesa_nao_incluso DECIMAL (15, 4) DEFAULT 0  ";
            Linha_comandos.Add(comandoSql);

            comandoSql = @" ALTER TABLE nf_entrada_itens ADD valor_icms_st_nao_incluso DECIMAL (15, 4) DEFAULT 0 ";
            Linha_comandos.Add(comandoSql);

            comandoSql = @" ALTER TABLE nf_entrada_itens ADD valor_seguro_nao_incluso DECIMAL (15, 4) DEFAULT 0 ";
            Linha_comandos.Add(comandoSql);

            // Four nullable flags defaulting to 'N'. Existing items get NULL.
            comandoSql = @" ALTER TABLE nf_entrada_itens ADD substituicao_tributacao_nao_incluso_nf VARCHAR(1) DEFAULT 'N' ";
            Linha_comandos.Add(comandoSql);

            comandoSql = @" ALTER TABLE nf_entrada_itens ADD frete_naoincluso_nf VARCHAR(1) DEFAULT 'N' ";
            Linha_comandos.Add(comandoSql);

            comandoSql = @" ALTER TABLE nf_entrada_itens ADD despesa_naoincluso_nf VARCHAR(1) DEFAULT 'N' ";
            Linha_comandos.Add(comandoSql);

            comandoSql = @" ALTER TABLE nf_entrada_itens ADD seguro_naoincluso_nf VARCHAR(1) DEFAULT 'N' ";
            Linha_comandos.Add(comandoSql);




            // Nullable with default 0, so existing sellers get NULL.
            comandoSql = @" ALTER TABLE pessoa_venda ADD condicao_pagamento_id INT  NULL default 0 ";
            Linha_comandos.Add(comandoSql);

            // MVA and base_icms_mva are both nullable DECIMAL(15,4) with default 0.
            comandoSql = @" ALTER TABLE nf_entrada_itens ADD MVA DECIMAL (15, 4) DEFAULT 0 ";
            Linha_comandos.Add(comandoSql);

            comandoSql = @" ALTER TABLE nf_entrada_itens ADD base_icms_mva DECIMAL (15, 4) DEFAULT 0 ";
            Linha_comandos.Add(comandoSql);

            // Nullable with no default.
            comandoSql = @" ALTER TABLE conta_pagar_receber ADD data_hora_baixa smalldatetime NULL";
            Linha_comandos.Add(comandoSql);

            // Unnamed defaults of 0 on two existing produto_custo columns. Each fails if its
            // column already has a default, which is the case once an earlier run has added it.
            comandoSql = @" ALTER TABLE[dbo].[produto_custo] ADD DEFAULT((0)) FOR[desconto_maximo_venda] ";
            Linha_comandos.Add(comandoSql);


            comandoSql = @" ALTER TABLE[dbo].[produto_custo] ADD DEFAULT((0)) FOR[aliquota_FCP] ";
            Linha_comandos.Add(comandoSql);

            // foreach casts each ArrayList element to string. Only strings are added to the list,
            // so the cast holds. Statements run strictly in list order.
            foreach (string comandoSql1 in Linha_comandos)
            {
                // The try is inside the loop, so an exception from one statement is caught and the
                // loop moves on to the next.
                try
                {
                    // ToString on a string returns the same text.
                    UteisDB.ExecutaComandoSQl(comandoSql1.ToString());

                }
                catch (Exception e)
                {
                    // Each failure records one line: the "CriarTabela_Campo : " prefix followed by
                    // the exception message. The statement text itself is not written, so the
                    // message alone has to identify which statement failed.
                    UteisForms.ArquivoLog(nomeArquivoLog, "CriarTabela_Campo : " + e.Message);
                }
            }
        }
    }
}
