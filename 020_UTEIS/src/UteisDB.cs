/*
 * Brings a SQL Server schema up to the structure the application expects by building an ordered
 * list of DDL statements and passing each one to ExecutaComandoSQl in turn. A large block is
 * queued only for a listed module whose version is below its threshold, while a trailing group is
 * queued on every call. No statement checks whether its object already exists. Reruns therefore
 * rely on the server rejecting what is already in place, and each rejection is caught, passed with
 * the LogCriarCampos path to UteisForms.ArquivoLog, and skipped. Helper calls made while the list
 * is built run before any queued statement, and server clock readings bracket the whole pass.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using UTEIS;

namespace UTEIS
{
    public partial class UteisDB
    {
          /// <summary>
          /// Takes the calling module's name and version number and uses them only to decide
          /// whether the large block is queued. Nothing is returned. The result is the changed
          /// schema plus any failure messages handed to UteisForms.ArquivoLog. Calling it again
          /// repeats every statement: those already applied fail and are logged, and any that
          /// failed earlier are attempted anew.
          /// </summary>
          public static void CriarTabela_Campo(string Modulo, int Versao)
        {
            // Holds the statements as strings in the order they are added, and the loop at the end
            // runs them in that same order. A table's CREATE must therefore be added before the
            // constraints and ALTERs that refer to it.
            ArrayList TB = new ArrayList();
            string SQL = "";
            // Read before the log is cleared and before any statement is built, so the measured
            // span covers the whole method. Only the first eight characters are kept. The parse at
            // the end reads hours, minutes and seconds at offsets 0, 3 and 6, so the text must
            // start in hh:mm:ss form. A shorter string makes Substring throw here, before any
            // schema change.
            string horaInicio = UteisForms.HoraServidor().ToString().Substring(0, 8);

            // Deleting the previous file means that anything written to this path during the call
            // concerns only this run's failures.
            if (File.Exists(LogCriarCampos))
            {
                File.Delete(LogCriarCampos);
            }

            // The six module names are compared with C# string equality, which is exact and
            // case-sensitive, so "pdv" or "Nfce" never match and skip the block. Each name has its
            // own threshold and the test is strictly less than. For "PDV", a Versao of 100189
            // queues the block and 100190 does not. An unknown module name also skips it, leaving
            // only the trailing statements that are queued on every call.
            if ((Modulo == "PREVENDA" && Versao < 100060) || ((Modulo == "SAT" && Versao < 1001)
                || (Modulo == "PDV" && Versao < 100190) || (Modulo == "NFCe" && Versao < 211100) || (Modulo == "Retaguarda" && Versao < 102140) || (Modulo == "RESTAURANTE" && Versao < 100004)))
            {
                // WITH CHECK makes the server validate every existing row when the foreign key is
                // added. If any aliquota_ecf_id in produto_custo has no match in aliquota_ecf, the
                // statement is rejected and logged, and no constraint is created.
                SQL = @" ALTER TABLE [dbo].[produto_custo] WITH CHECK ADD CONSTRAINT [FK_produto_aliquota_ecf_id] FOREIGN KEY([aliquota_ecf_id])
                            REFERENCES [dbo].[aliquota_ecf] ([aliquota_ecf_id])";
                TB.Add(SQL);
                // CHECK CONSTRAINT re-enables an existing foreign key for future inserts and
                // updates without re-validating rows already stored. If the named constraint is
                // absent on this database, the statement fails and is only logged.
                SQL = @" ALTER TABLE [dbo].[pre_venda_fatura] CHECK CONSTRAINT [FK_pre_venda_fatura_pre_venda] ";
                TB.Add(SQL);
                // Changing the column to NOT NULL is rejected while any row still holds NULL in
                // cod_cidade. Narrowing it to seven characters is rejected if a stored value is
                // longer. Either way the column keeps its old definition.
                SQL = @" alter TABLE cidade alter column cod_cidade varchar(7) not null ";
                TB.Add(SQL);
                // Because the new column is NOT NULL with a default, SQL Server fills every
                // existing row with 'S' as part of the ADD, so the statement works on tables that
                // already hold data.
                SQL = @"ALTER TABLE config_backup add compressao_dados varchar(1) NOT NULL DEFAULT  'S'";
                TB.Add(SQL);
                // For a nullable column added with a default and no WITH VALUES clause, existing
                // rows receive NULL rather than '0.00'. Only rows inserted later without a value
                // take the default. The quoted '0.00' is converted to DECIMAL(15,2).
                SQL = @" ALTER TABLE forma_pagamento ADD percentual_desconto DECIMAL (15,2)  NULL default '0.00' ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE pre_venda_pagamentos ADD percentual_desconto DECIMAL (15,2)  NULL default '0.00' ";
                TB.Add(SQL);
                // The primary key is pessoa_id alone, so each person can hold at most one row
                // here. A second insert for the same person fails because IGNORE_DUP_KEY is OFF.
                // codigo_cartao is nullable and capped at fourteen characters.
                SQL = @" CREATE TABLE [dbo].[pessoa_cartao](
	                        [pessoa_id] [int] NOT NULL,
	                        [codigo_cartao] [varchar](14) NULL, 
                         CONSTRAINT [pk_pessoa_cartao_id] PRIMARY KEY CLUSTERED
                        (
	                        [pessoa_id] ASC
                        )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 100) ON[PRIMARY]
                        ) ON[PRIMARY] ";
                TB.Add(SQL);
                // WITH NOCHECK adds the foreign key without checking rows already in
                // pessoa_cartao, so orphaned rows do not block it. ON DELETE CASCADE then removes
                // a person's card row when the person is deleted, and ON UPDATE CASCADE follows
                // changes to pessoa_id.
                SQL = @" ALTER TABLE [dbo].[pessoa_cartao]  WITH NOCHECK ADD CONSTRAINT [FK_pessoa_cartao] FOREIGN KEY([pessoa_id])
                                    REFERENCES [dbo].[pessoa] ([pessoa_id])
                                    ON UPDATE CASCADE
                                    ON DELETE CASCADE ";
                TB.Add(SQL);
                // Enables the constraint added just above for all later writes. Because the
                // NOCHECK add skipped existing rows, those rows stay unverified and the server
                // does not mark the key as trusted.
                SQL = @" ALTER TABLE [dbo].[pessoa_cartao] CHECK CONSTRAINT [FK_pessoa_cartao] ";
                TB.Add(SQL);
                // Keyed by an IDENTITY id, so one product may have any number of rows. Both
                // numeric columns are NOT NULL. The two ADD DEFAULT statements that follow give
                // them 0.0000, so inserts may leave them out.
                SQL = @" CREATE TABLE [dbo].[produto_cartao_desconto](
	                            [produto_cartao_desconto_id] [int] IDENTITY(1,1) NOT NULL,
	                            [produto_id] [int] NOT NULL,
	                            [quantidade_maxima] [decimal](15, 4) NOT NULL ,
	                            [percentual_desconto] [decimal](12, 4) NOT NULL,
 CONSTRAINT [PK_produto_cartao_desconto] PRIMARY KEY CLUSTERED 
                            (
	                            [produto_cartao_desconto_id] ASC
                            )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 100) ON[PRIMARY]
                            ) ON[PRIMARY]";
                TB.Add(SQL);
                // ADD DEFAULT ... FOR attaches an unnamed default constraint to a column that
                // already exists. It affects only later inserts, and it is rejected if the column
                // already has a default, since a column can carry only one.
                SQL = @" ALTER TABLE [dbo].[produto_cartao_desconto]  ADD DEFAULT ((0.0000)) FOR [quantidade_maxima]";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[produto_cartao_desconto]  ADD DEFAULT ((0.0000)) FOR [percentual_desconto]";
                TB.Add(SQL);
                // With both cascades, deleting a produto also deletes its discount rows, and
                // changing a produto_id rewrites it here. WITH CHECK first validates existing
                // rows, so any produto_id with no matching product makes the statement fail and be
                // logged.
                SQL = @" ALTER TABLE [dbo].[produto_cartao_desconto]  WITH CHECK ADD CONSTRAINT [FK_produto_cartao_desconto] FOREIGN KEY([produto_id])
                        REFERENCES [dbo].[produto] ([produto_id])
                        ON UPDATE CASCADE
                        ON DELETE CASCADE";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[produto_cartao_desconto]  CHECK CONSTRAINT [FK_produto_cartao_desconto] ";
                TB.Add(SQL);
                // The same pattern repeats for several product child tables. Each foreign key is
                // added WITH CHECK and cascading, then re-enabled with CHECK CONSTRAINT, so
                // deleting a product removes its produto_kit, produto_promocao_combo,
                // produto_validade and produto_recontagem_estoque rows.
                SQL = @" ALTER TABLE [dbo].[produto_kit]  WITH CHECK ADD CONSTRAINT [FK_produto_kit] FOREIGN KEY([produto_id])
                                        REFERENCES [dbo].[produto] ([produto_id])
                                        ON UPDATE CASCADE
                                        ON DELETE CASCADE";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[produto_kit]  CHECK CONSTRAINT [FK_produto_kit] ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[produto_promocao_combo]  WITH CHECK ADD CONSTRAINT [FK_produto_promocao_combo] FOREIGN KEY([produto_id])
                                        REFERENCES [dbo].[produto] ([produto_id])
                                        ON UPDATE CASCADE
                                        ON DELETE CASCADE";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[produto_promocao_combo]  CHECK CONSTRAINT [FK_produto_promocao_combo] ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[produto_validade]  WITH CHECK ADD CONSTRAINT [FK_produto_validade] FOREIGN KEY([produto_id])
                                        REFERENCES [dbo].[produto] ([produto_id])
                                        ON UPDATE CASCADE
                                        ON DELETE CASCADE";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[produto_validade]  CHECK CONSTRAINT [FK_produto_validade] ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[produto_recontagem_estoque]  WITH CHECK ADD CONSTRAINT [FK_produto_recontagem_estoque] FOREIGN KEY([produto_id])
                            REFERENCES [dbo].[produto] ([produto_id])
                            ON UPDATE CASCADE
                            ON DELETE CASCADE ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[produto_recontagem_estoque]  CHECK CONSTRAINT [FK_produto_recontagem_estoque] ";
                TB.Add(SQL);
                // Nullable with a default of 0. pre_venda rows that exist when the column is added
                // read NULL, and only rows inserted afterwards without a value get 0, so readers
                // must allow both.
                SQL = @" ALTER TABLE pre_venda ADD tipo_documento_fiscal_id INT DEFAULT 0 ";
                TB.Add(SQL);
                SQL = @" alter TABLE nf_saida_itens alter column cod_natureza_receita varchar(10) null ";
                TB.Add(SQL);
                // Four amounts on nf_entrada and the matching four on nf_entrada_itens are added
                // as nullable DECIMAL(15,4) with default 0. As with every nullable default here,
                // existing rows read NULL and new ones read 0.
                SQL = @" ALTER TABLE nf_entrada ADD valor_frete_nao_incluso DECIMAL (15, 4) DEFAULT 0 ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE nf_entrada ADD valor_despesa_nao_incluso DECIMAL (15, 4) DEFAULT 0 ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE nf_entrada ADD valor_icms_st_nao_incluso DECIMAL (15, 4) DEFAULT 0 ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE nf_entrada ADD valor_seguro_nao_incluso DECIMAL (15, 4) DEFAULT 0 ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE nf_entrada_itens ADD valor_frete_nao_incluso DECIMAL (15, 4) DEFAULT 0 ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE nf_entrada_itens ADD valor_despesa_nao_incluso DECIMAL (15, 4) DEFAULT 0 " ;
                TB.Add(SQL);
                SQL = @" ALTER TABLE nf_entrada_itens ADD valor_icms_st_nao_incluso DECIMAL (15, 4) DEFAULT 0 ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE nf_entrada_itens ADD valor_seguro_nao_incluso DECIMAL (15, 4) DEFAULT 0 ";
                TB.Add(SQL);
                // The four one-character flags default to 'N' on new item rows. Existing rows read
                // NULL, because the columns are nullable and no WITH VALUES is given.
                SQL = @" ALTER TABLE nf_entrada_itens ADD substituicao_tributacao_nao_incluso_nf VARCHAR(1) DEFAULT 'N' ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE nf_entrada_itens ADD frete_naoincluso_nf VARCHAR(1) DEFAULT 'N' ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE nf_entrada_itens ADD despesa_naoincluso_nf VARCHAR(1) DEFAULT 'N' ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE nf_entrada_itens ADD seguro_naoincluso_nf VARCHAR(1) DEFAULT 'N' ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE pessoa_venda ADD condicao_pagamento_id INT  NULL default 0 ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE nf_entrada_itens ADD MVA DECIMAL (15, 4) DEFAULT 0 ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE nf_entrada_itens ADD base_icms_mva DECIMAL (15, 4) DEFAULT 0 ";
                TB.Add(SQL);
                // Any stored FormatoColuna value longer than two characters makes the server
                // reject this change.
                SQL = @" ALTER TABLE formata_grade alter column FormatoColuna varchar (2) ";
                TB.Add(SQL);
                // A column can carry only one default constraint. This statement therefore
                // succeeds only where percentual_desconto exists on forma_pagamento without a
                // default. Where it already has one, the server rejects the statement and the loop
                // logs it.
                SQL = @" ALTER TABLE [dbo].[forma_pagamento ]  ADD DEFAULT ((0.00)) FOR [percentual_desconto] ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[pre_venda_pagamentos]  ADD DEFAULT ((0.00)) FOR [percentual_desconto ] ";
                TB.Add(SQL);
                SQL = @"  ALTER TABLE [dbo].[conta_mesa_itens]  ADD pizza_mista varchar(10) null ";
                TB.Add(SQL);
                SQL = @"  ALTER TABLE pessoa ADD convenio_id [int] NULL  ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[LOGIN]   DROP CONSTRAINT [FK_login_pessoa] ";    // nao liga se deletar erro pois a estrutura muda e nao existe esse indentificado
                TB.Add(SQL);
                // Adds the login-to-person foreign key under a name different from the one dropped
                // just above. WITH CHECK validates existing logins, so a login whose pessoa_id has
                // no person makes it fail. There is no cascade, so the server refuses to delete a
                // person that still has logins.
                SQL = @" ALTER TABLE [dbo].[login]  WITH CHECK ADD CONSTRAINT [FK_login_pessoa2] FOREIGN KEY([pessoa_id])
                        REFERENCES [dbo].[pessoa]([pessoa_id]) ";
                TB.Add(SQL);
                // The column becomes NOT NULL and ten characters wide. Any NULL or longer cep in
                // pessoa_endereco makes the server reject the change.
                SQL = @" ALTER TABLE pessoa_endereco alter column cep varchar (10) not null ";
                TB.Add(SQL);
                // NOT NULL plus a default means every existing pre_venda row is stamped 'P' during
                // the ADD. The nullable defaults elsewhere, by contrast, leave old rows NULL.
                SQL = @" ALTER TABLE pre_venda ADD tipo_pre_venda varchar (1) not null DEFAULT 'P' ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE nf_saida_itens ADD gerou_nota varchar (1) NOT NULL DEFAULT 'N'";
                TB.Add(SQL);
                // Holds origin and destination invoice and item ids plus pre-sale ids, all plain
                // integers with no foreign keys, so the server does not check that they exist. All
                // six id columns default to 0, and only the origin pair is NOT NULL.
                SQL = @" CREATE TABLE [dbo].[nf_saida_nota_gerada](
	                        nf_saida_nota_gerada_id  [int] IDENTITY(1,1) NOT NULL,
	                        nf_saida_id_origem  [int] NOT NULL DEFAULT 0,
	                        nf_saida_itens_id_origem [int] NOT NULL DEFAULT 0,
	                        nf_saida_id_destino [int]  NULL DEFAULT 0,  
	                        nf_saida_itens_id_destino [int]  NULL DEFAULT 0 ,
	                        pre_venda_id [int]  NULL DEFAULT 0 ,
	                        pre_venda_itens_id [int]  NULL DEFAULT 0 ,
                    CONSTRAINT [PK_nf_saida_nota_gerada] PRIMARY KEY CLUSTERED 
                    (
	                    [nf_saida_nota_gerada_id] ASC
                    )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 100) ON[PRIMARY]
                    ) ON[PRIMARY] ";
                TB.Add(SQL);
                // A default bound to a column can stop ALTER COLUMN from changing its type. The
                // defaults on nf_saida_transportador are therefore dropped by exact name before
                // the two peso columns are altered. Only a database whose default carries one of
                // these exact names loses it. Elsewhere the drop fails and is logged, and the
                // ALTER that follows may then be rejected too.
                SQL = @" ALTER TABLE [dbo].[nf_saida_transportador]   DROP CONSTRAINT [DF__nf_saida___peso___4301EA8F] ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[nf_saida_transportador]   DROP CONSTRAINT [DF__nf_saida___peso___43F60EC8] ";
                TB.Add(SQL);
                // Both weight columns become nullable DECIMAL(15,4). Existing values that do not
                // fit that precision make the change fail.
                SQL = @" alter TABLE nf_saida_transportador alter column peso_liquido DECIMAL (15, 4) null ";
                TB.Add(SQL);
                SQL = @" alter TABLE nf_saida_transportador alter column peso_bruto DECIMAL (15, 4) null ";
                TB.Add(SQL);
                SQL = @"  ALTER TABLE grade_movimento ADD local_estoque_id [int] NULL  ";
                TB.Add(SQL);
                // NOT NULL DEFAULT 'N' fills every existing product with 'N' during the ADD.
                SQL = @"  ALTER TABLE PRODUTO ADD estoque_grade VARCHAR(1) DEFAULT 'N' NOT NULL  ";
                TB.Add(SQL);
                // Keyed only by an IDENTITY id, so nothing stops two rows for the same empresa_id,
                // fornecedor_id and data_movimento. valor_debito and valor_credito are nullable
                // and default to 0 for new rows.
                SQL = @" CREATE TABLE [dbo].[registro_1600](
	                        registro_1600_id  [int] IDENTITY(1,1) NOT NULL,
	                        empresa_id  [int] NOT NULL ,
	                        fornecedor_id  [int] NOT NULL ,
	                        valor_debito DECIMAL(14,2)  NULL DEFAULT 0,
	                        valor_credito DECIMAL(14,2)  NULL DEFAULT 0,
	                        [data_movimento] [date] NOT NULL,
                     CONSTRAINT [PK_registro_1600] PRIMARY KEY CLUSTERED 
                      (
	                        [registro_1600_id] ASC
                        )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 100) ON[PRIMARY]
                        ) ON[PRIMARY] ";
                TB.Add(SQL);
                SQL = @"  ALTER TABLE forma_pagamento ADD administradora_cartao_id int  NULL  DEFAULT 0";
                TB.Add(SQL);
                // A NOT NULL column with no default can be added only while ncm_nao_tributado is
                // empty, since SQL Server has no value to put in existing rows. On a table holding
                // data, both this ADD and the next are rejected and logged.
                SQL = @"  ALTER TABLE ncm_nao_tributado ADD aliquota_ecf_id int  NOT NULL ";
                TB.Add(SQL);
                SQL = @"  ALTER TABLE  ncm_nao_tributado ADD ncm_excecao varchar(100) NOT NULL ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[produto_grade]  WITH CHECK ADD CONSTRAINT [FK_produto_grade] FOREIGN KEY([produto_id])
                    REFERENCES [dbo].[produto] ([produto_id])
                    ON UPDATE CASCADE
                    ON DELETE CASCADE ";
                TB.Add(SQL);
                // Links each grade_movimento row to its produto_grade with cascades. Together with
                // the produto_grade key above, deleting a product cascades through produto_grade
                // into grade_movimento.
                SQL = @" ALTER TABLE [dbo].[grade_movimento]  WITH CHECK ADD CONSTRAINT [FK_grade_movimento] FOREIGN KEY([produto_grade_id])
                            REFERENCES [dbo].[produto_grade] ([produto_grade_id])
                            ON UPDATE CASCADE
                            ON DELETE CASCADE ";
                TB.Add(SQL);
                SQL = @"  ALTER TABLE grade_movimento ADD item_id [int] NULL  ";
                TB.Add(SQL);
                SQL = @"  ALTER TABLE grade_movimento ADD pre_venda_id [int] NULL  ";
                TB.Add(SQL);
                // quantidade is an integer here, so fractional quantities cannot be stored.
                // produto_grade_id is part of this CREATE, so the later ADD of the same column is
                // rejected on a table created in this run. That ADD applies only to a table
                // lacking the column, and only while it is empty, since the column is NOT NULL
                // without a default.
                SQL = @"  CREATE TABLE [dbo].[pre_venda_grade](
	                        [pre_venda_grade_id] [int] IDENTITY(1,1) NOT NULL,
	                        [pre_venda_id] [int] NOT NULL,
	                        [pre_venda_item_id] [int] NOT NULL,
	                        [produto_grade_id] [int] NOT NULL,
	                        [quantidade] [int] NULL DEFAULT((0)),
                        CONSTRAINT [PK_pre_venda_grade] PRIMARY KEY CLUSTERED 
                        (
	                        [pre_venda_grade_id] ASC
                        )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]
                        ) ON[PRIMARY] ";
                TB.Add(SQL);
                // The cascade is tied to pre_venda_item, so deleting a pre-sale item removes its
                // grid rows. pre_venda_id and produto_grade_id are not constrained.
                SQL = @"ALTER TABLE [dbo].[pre_venda_grade]     WITH CHECK ADD CONSTRAINT [FK_pre_venda_grade] FOREIGN KEY([pre_venda_item_id])
                          REFERENCES [dbo].[pre_venda_item] ([pre_venda_item_id])
                          ON UPDATE CASCADE
                          ON DELETE CASCADE ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[pre_venda_grade]  CHECK CONSTRAINT [FK_pre_venda_grade] ";
                TB.Add(SQL);
                // grade_movimento gets a consolidation flag defaulting to 'N' and a data_cadastro
                // date defaulting to GETDATE(). Both are nullable, so existing movements read NULL
                // and only new ones get the defaults.
                SQL = @"  ALTER TABLE grade_movimento ADD consolida_estoque VARCHAR(1) DEFAULT 'N' ";
                TB.Add(SQL);
                SQL = @"  ALTER TABLE grade_movimento ADD data_cadastro DATE DEFAULT GETDATE() ";
                TB.Add(SQL);
                SQL = @"  ALTER TABLE pre_venda_grade ADD produto_grade_id int not null";
                TB.Add(SQL);
                // Shaped like pre_venda_grade but keyed by terminal_id and item rather than a sale
                // id. It has no foreign keys, so no cascade ever removes its rows.
                SQL = @"  CREATE TABLE [dbo].[grade_nfce](
	                        [grade_nfce_id] [int] IDENTITY(1,1) NOT NULL,
	                        [terminal_id] [int] NOT NULL, 	                        
	                        [item] [int] NOT NULL,
	                        [produto_grade_id] [int] NOT NULL,
	                        [quantidade] [int] NULL DEFAULT((0)),
                        CONSTRAINT [PK_grade_nfce] PRIMARY KEY CLUSTERED 
                        (
	                        [grade_nfce_id] ASC
                        )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]
                        ) ON[PRIMARY]";
                TB.Add(SQL);
                SQL = @"  ALTER TABLE [dbo].[GRADE_MOVIMENTO]   DROP CONSTRAINT [DF__grade_mov__quant__3EA5E4E2] ";    // nao liga se deletar erro pois a estrutura muda e nao existe esse indentificado
                TB.Add(SQL);
                // The drop, alter and re-add run in this order because a default on quantidade can
                // block the type change. After the ALTER, a fresh unnamed default of 0 is
                // attached. If the drop fails because the name differs, the ALTER may fail too,
                // and the re-add is rejected while the old default remains.
                SQL = @"  ALTER TABLE grade_movimento ALTER COLUMN quantidade [int] NULL  ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[grade_movimento]  ADD DEFAULT ((0)) FOR [quantidade] ";
                TB.Add(SQL);
                // Deleting a stock location cascades to the movimenta_estoque rows whose
                // local_estoqueid points at it. WITH CHECK rejects the key while any row points at
                // a missing location.
                SQL = @" ALTER TABLE [dbo].[movimenta_estoque]  WITH CHECK ADD CONSTRAINT [FK_movimenta_estoque_local_estoque] FOREIGN KEY([local_estoqueid])
                            REFERENCES [dbo].[local_estoque] ([local_estoque_id])
                            ON UPDATE CASCADE
                            ON DELETE CASCADE ";
                TB.Add(SQL);
                // Integer party ids here have no foreign keys. vTPrest, vRec and vCarga are
                // DECIMAL(12,4) defaulting to 0, and status_sefaz defaults to 0. data_cadastro is
                // smalldatetime filled from getdate(), so it holds minutes, not seconds.
                SQL = @" CREATE TABLE [dbo].[nf_saida_conhecimento_frete](
	                    nf_saida_conhecimento_frete_id [int] IDENTITY(1, 1) NOT NULL,
	                    cfop [varchar](4) NOT NULL,    
	                    natureza_operacao_id  [int] NOT NULL DEFAULT((0)),    
	                    modelo [varchar](2) NOT NULL,
	                    serie  [varchar](5) NOT NULL,
	                    nCT [int] NOT NULL,
	                    data_emissao [date] NOT NULL,
	                    tpEmis [int] NOT NULL,
	                    tpCTe [int] NOT NULL,
	                    remetente_id [int] NOT NULL DEFAULT((0)),
	                    destinatario_id [int] NOT NULL DEFAULT((0)),	    
	                    pessoa_coleta_id [int] NOT NULL DEFAULT((0)),
	                    tpServ [int] NOT NULL,
	 retira [int] NOT NULL,
	 vTPrest [decimal](12, 4) NOT NULL DEFAULT((0.0000)),
	 vRec [decimal](12, 4) NOT NULL DEFAULT((0.0000)),
	 vCarga [decimal](12, 4) NOT NULL DEFAULT((0.0000)),
	 proPred [varchar](60) NULL,
	 chave_cte [varchar](50) NULL,
	 
	 status_sefaz [int] NOT NULL DEFAULT((0)), 
	 data_cadastro [smalldatetime] NOT NULL  DEFAULT(getdate()),
	 data_ultima_alteracao [smalldatetime]  NULL,
	 usuario_cadastro_id [int] NULL,
	 usuario_alteracao_id   [int] NULL,
	 
	 empresa_id int null ,
 CONSTRAINT [PK_nf_saida_conhecimento_frete] PRIMARY KEY CLUSTERED
(    	
		[nf_saida_conhecimento_frete_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 100) ON[PRIMARY]
) ON[PRIMARY]";
                TB.Add(SQL);
                // A nullable DEFAULT leaves existing empresa rows NULL for both numero_inicial_cte
                // and serie_cte. Only companies inserted afterwards get 0 and ''.
                SQL = @"  ALTER TABLE empresa ADD numero_inicial_cte int NULL DEFAULT 0  ";
                TB.Add(SQL);
                SQL = @"  ALTER TABLE empresa ADD serie_cte varchar (4)  NULL DEFAULT ''  ";
                TB.Add(SQL);
                // The primary key is the parent id, so there is at most one row per
                // nf_saida_conhecimento_frete, holding varchar(max) texts. TEXTIMAGE_ON puts the
                // large-value data on the PRIMARY filegroup. The foreign key added next cascades,
                // so deleting the parent removes these texts.
                SQL = @" CREATE TABLE [dbo].[nf_saida_conhecimento_frete_xml](
	                [nf_saida_conhecimento_frete_id] [int] NOT NULL, 	
	                [xml_retorno] [varchar](max) NULL,
	                [xml_envio] [varchar](max) NULL,
	                [xml_cancelamento]   [varchar](max) NULL,
 CONSTRAINT [PK_nf_saida_conhecimento_frete_xml] PRIMARY KEY CLUSTERED 
(
	[nf_saida_conhecimento_frete_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 100) ON[PRIMARY]
) ON[PRIMARY] TEXTIMAGE_ON[PRIMARY] ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[nf_saida_conhecimento_frete_xml]  WITH CHECK ADD  CONSTRAINT [FK_nf_saida_conhecimento_frete_xml_nf_saida_conhecimento_frete] FOREIGN KEY([nf_saida_conhecimento_frete_id])
                     REFERENCES [dbo].[nf_saida_conhecimento_frete]([nf_saida_conhecimento_frete_id])
                     ON UPDATE CASCADE
                     ON DELETE CASCADE
 GO ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE nf_entrada ADD valor_icms_st_digitado DECIMAL (15, 4) DEFAULT 0 ";
                TB.Add(SQL);
                // Drops nf_saida_conhecimento_frete_notas before the _nfe and _carga tables are
                // created. Once it is gone, later runs get an error here that is only logged.
                SQL = @" DROP TABLE nf_saida_conhecimento_frete_notas ";
                TB.Add(SQL);
                SQL = @" CREATE TABLE [dbo].[nf_saida_conhecimento_frete_nfe](
nf_saida_conhecimento_frete_nfe_id[int] IDENTITY(1, 1) NOT NULL,
[nf_saida_conhecimento_frete_id] [int] NOT NULL,
	[chavenfe] [varchar](50) NOT NULL DEFAULT(''),
 CONSTRAINT [PK_nf_saida_conhecimento_frete_nfe] PRIMARY KEY CLUSTERED 
(
	[nf_saida_conhecimento_frete_nfe_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 100) ON[PRIMARY]
 ) ON[PRIMARY] ";
                TB.Add(SQL);
                SQL = @"  ALTER TABLE [dbo].[nf_saida_conhecimento_frete_nfe]  WITH CHECK ADD CONSTRAINT [FK_nf_saida_conhecimento_frete_nfe_nf_saida_conhecimento_frete] FOREIGN KEY([nf_saida_conhecimento_frete_id])
 REFERENCES [dbo].[nf_saida_conhecimento_frete] ([nf_saida_conhecimento_frete_id])
  ON UPDATE CASCADE 
  ON DELETE CASCADE
 GO ";
                TB.Add(SQL);
                SQL = @" CREATE TABLE [dbo].[nf_saida_conhecimento_frete_carga](
	 nf_saida_conhecimento_frete_carga_id [int] IDENTITY(1,1) NOT NULL,
	 nf_saida_conhecimento_frete_id [int] NOT NULL, 
	 cUnid [varchar](2) NOT NULL,
	 tpMed [varchar](20) NOT NULL,
	 qCarga[decimal](12, 4) NOT NULL, 
 CONSTRAINT [PK_nf_saida_conhecimento_frete_notas] PRIMARY KEY CLUSTERED 
 (
	 [nf_saida_conhecimento_frete_carga_id] ASC
 )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 100) ON[PRIMARY]
 ) ON[PRIMARY] ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[nf_saida_conhecimento_frete_carga]  WITH CHECK ADD CONSTRAINT [FK_nf_saida_conhecimento_frete_carga_nf_saida_conhecimento_frete] FOREIGN KEY([nf_saida_conhecimento_frete_id])
 REFERENCES [dbo].[nf_saida_conhecimento_frete] ([nf_saida_conhecimento_frete_id])
  ON UPDATE CASCADE 
  ON DELETE CASCADE ";
                TB.Add(SQL);
                // conselho, UF and REGISTRO are NOT NULL text with no uniqueness, so the same
                // registration can be stored twice. data_cadastro is filled from getdate() when
                // omitted.
                SQL = @"  CREATE TABLE [dbo].[medico](
	[medico_id] [int] IDENTITY(1,1) NOT NULL,
	[nome_medico] [varchar](100) NOT NULL,
	[conselho] [varchar](10) NOT NULL,
	[UF] [varchar](2) NOT NULL,
	[REGISTRO] [varchar](30) NOT NULL,
	data_cadastro [smalldatetime] NOT NULL  DEFAULT(getdate()),
	data_ultima_alteracao [smalldatetime]  NULL,
	usuario_cadastro_id [int] NULL,
	usuario_alteracao_id   [int] NULL,
 CONSTRAINT [PK_medico] PRIMARY KEY CLUSTERED 
(
	[medico_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]
) ON[PRIMARY] ";
                TB.Add(SQL);
                // Rows are per produto_id and lote on a date, with quantity as DECIMAL(12,4)
                // defaulting to 0. No foreign key ties produto_id to produto, so deleting a
                // product leaves these rows in place.
                SQL = @"  CREATE TABLE [dbo].[sngpc_inventario](
	[sngpc_inventario_id] [int] IDENTITY(1,1) NOT NULL,
	data_inventario [date] NOT NULL ,
	[lote] [varchar](20) NOT NULL,
	[produto_id] [int] NOT NULL,
	[quantidade] [decimal](12, 4) NOT NULL DEFAULT((0.0000)),
	data_cadastro [smalldatetime] NOT NULL  DEFAULT(getdate()),    
	usuario_cadastro_id [int] NULL,
	empresa_id int null , 
 CONSTRAINT [PK_inventario_sngpc] PRIMARY KEY CLUSTERED 
(
	[sngpc_inventario_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]
) ON[PRIMARY] ";
                TB.Add(SQL);
                // data_inicial and data_final are created nullable. The two ALTER COLUMN
                // statements further on set the same nullability on a table that exists with them
                // NOT NULL.
                SQL = @"  CREATE TABLE [dbo].[sngpc_remessa](
	[sngpc_remessa_id] [int] IDENTITY(1,1) NOT NULL,
	[tipo] [varchar](15) NOT NULL,
	[nome_arquivo] [varchar](200) NOT NULL,
	[data_entrega] [date] NOT NULL ,
	[data_inicial] [date] NULL ,
	[data_final] [date] NULL ,
	data_cadastro [smalldatetime] NOT NULL  DEFAULT(getdate()),    
	usuario_cadastro_id [int] NULL,
	empresa_id int null , 
 CONSTRAINT [PK_sngpc_remessa] PRIMARY KEY CLUSTERED 
(
	[sngpc_remessa_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]
) ON[PRIMARY] ";
                TB.Add(SQL);
                // Rows reference the sale through nf_saida_id or pre_venda_id, both nullable, and
                // through a medico_id; none is enforced by a foreign key. motivo_baixa defaults to
                // the string '0' and quantidade to 0.0000.
                SQL = @"  CREATE TABLE [dbo].[sngpc_movimento](
	[sngpc_movimento_id] [int] IDENTITY(1,1) NOT NULL,
	[data_movimento] [date] NOT NULL ,
	[nf_saida_id] [int] NULL,
	[pre_venda_id] [int] NULL,
	[produto_id] [int] NOT NULL,
	[lote] [varchar](20) NOT NULL,
	[medico_id] [int] NULL,
	[tipo_receituario] [varchar](1) NOT NULL,
	[numeracao_notificacao] [varchar](10) NOT NULL,
	[data_prescricao] [date]  NULL ,
	[nome_comprador] [varchar](100) NULL,
	[tipo_documento] [varchar](2) NULL,
	[numero_documento] [varchar](30) NULL,
	[orgao_expedidor] [varchar](10) NULL,
	[uf_documento] [varchar](2) NULL,
	[tipo_uso] [varchar](1) NULL,
	[idade] [int] NULL,
	[sexo] [varchar](1) NULL,
	[cid] [varchar](15) NULL,
	[nome_paciente] [varchar](100) NULL,
	[quantidade] [decimal](12, 4) NOT NULL DEFAULT((0.0000)),
	[motivo_baixa] [varchar](2) NULL DEFAULT '0',

	data_cadastro [smalldatetime] NOT NULL  DEFAULT(getdate()),    
	usuario_cadastro_id [int] NULL,
	empresa_id int null , 
 CONSTRAINT [PK_sngpc_movimento] PRIMARY KEY CLUSTERED 
(
	[sngpc_movimento_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]
) ON[PRIMARY] ";
                TB.Add(SQL);
                SQL = @" CREATE TABLE [dbo].[nf_saida_conhecimento_frete_complemento](
nf_saida_conhecimento_frete_complemento_id[int] IDENTITY(1, 1) NOT NULL,
[nf_saida_conhecimento_frete_id] [int] NOT NULL,
	[xNome] [varchar](50) NOT NULL DEFAULT(''),
	[vComp] decimal (15,2) NOT NULL DEFAULT 0.00 ,
 CONSTRAINT [PK_nf_saida_conhecimento_frete_complemento] PRIMARY KEY CLUSTERED 
(
	[nf_saida_conhecimento_frete_complemento_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 100) ON[PRIMARY]
 ) ON[PRIMARY] ";
                TB.Add(SQL);
                SQL = @"  ALTER TABLE [dbo].[nf_saida_conhecimento_frete_complemento]  WITH CHECK ADD CONSTRAINT [FK_nf_saida_conhecimento_frete_complemento_nf_saida_conhecimento_frete] FOREIGN KEY([nf_saida_conhecimento_frete_id])
 REFERENCES [dbo].[nf_saida_conhecimento_frete] ([nf_saida_conhecimento_frete_id])
  ON UPDATE CASCADE 
  ON DELETE CASCADE
 GO ";
                TB.Add(SQL);
                // The three text columns are nullable with DEFAULT ''. Existing rows read NULL,
                // while new rows without a value read an empty string, so readers must treat NULL
                // and '' alike.
                SQL = @" ALTER TABLE nf_saida_conhecimento_frete ADD recibo_sefaz[varchar](15) NULL DEFAULT '' ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE nf_saida_conhecimento_frete ADD protocolo_sefaz[varchar](20) NULL DEFAULT '' ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE nf_saida_conhecimento_frete ADD protocolo_cancelamento[varchar](20) NULL DEFAULT '' ";
                TB.Add(SQL);
                SQL = @" alter TABLE sngpc_remessa alter column data_inicial date null ";
                TB.Add(SQL);
                SQL = @" alter TABLE sngpc_remessa alter column data_final date null ";
                TB.Add(SQL);
                // placa holds at most seven characters and defaults to '', and tara is an integer
                // defaulting to 0. Rows are identified only by veiculo_id, so duplicate plates are
                // accepted.
                SQL = @" CREATE TABLE [dbo].[veiculo](
	 veiculo_id [int] IDENTITY(1, 1) NOT NULL,
	 nome_veiculo varchar(50) NOT NULL DEFAULT(''),
	 placa [varchar](7) NOT NULL DEFAULT(''),
    renavam [varchar](20) NOT NULL DEFAULT(''),
	tara  int not null DEFAULT 0,    
	tpRod [varchar](2) NOT NULL DEFAULT(''),
	tpCar [varchar](2) NOT NULL DEFAULT(''),
	uf [varchar](2) NOT NULL DEFAULT(''),
	 data_cadastro [smalldatetime] NOT NULL DEFAULT(getdate()),
	 usuario_cadastro_id [int] NULL,
	data_ultima_alteracao [smalldatetime] NULL,
 usuario_alteracao_id  [int] NULL,
 CONSTRAINT [PK_veiculo] PRIMARY KEY CLUSTERED 
(
	[veiculo_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 100) ON[PRIMARY]
) ON[PRIMARY]";
                TB.Add(SQL);
                // Nullable with default 0 on pre_venda_item. Items stored before the change read
                // NULL, and later ones read 0 when no id is given.
                SQL = @" alter TABLE pre_venda_item ADD sngpc_movimento_id int null DEFAULT 0";
                TB.Add(SQL);
                SQL = @"  CREATE TABLE [dbo].[motorista](
     motorista_id[int] IDENTITY(1, 1) NOT NULL,
     nome_motorista varchar(50) NOT NULL DEFAULT(''),
     cpf varchar(11) NOT NULL DEFAULT(''),
     telefone varchar(11) NOT NULL DEFAULT(''),
 
     data_cadastro[smalldatetime] NOT NULL DEFAULT(getdate()),
     usuario_cadastro_id[int] NULL,
     data_ultima_alteracao[smalldatetime] NULL,
     usuario_alteracao_id[int] NULL,
 CONSTRAINT [PK_motorista] PRIMARY KEY CLUSTERED
(
     [motorista_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 100) ON[PRIMARY]
 ) ON[PRIMARY]";
                TB.Add(SQL);
                // Each child table created below carries this header's id and a cascading foreign
                // key back to it. Deleting a header therefore removes its percurso, carregamento,
                // descarregamento, motorista, veiculo, cte and contratante rows in one step.
                SQL = @" CREATE TABLE [dbo].[nf_saida_manifesto_documento](
	[nf_saida_manifesto_documento_id]  [int] IDENTITY(1,1) NOT NULL,
    [tpEmit] [int] NOT NULL DEFAULT(0),
	[modelo] [varchar](2) NOT NULL,
	[serie] [varchar](5) NOT NULL,
	[nMDF] [int] NOT NULL,
	[dhEmi] [smalldatetime]  NOT NULL,
	    
	[UFIni] [varchar](2) NOT NULL,
	[UFFim] [varchar](2) NOT NULL,
    [contratante_id] [int] NOT NULL,
    [qCTe] [int] NOT NULL,
    [vCarga] [decimal](13, 2) NOT NULL DEFAULT((0.00)),
    [cUnid]  [varchar](2) NOT NULL,
    [qCarga] [decimal](11, 4) NOT NULL DEFAULT((0.0000)),
    [chave_mdfe]   [varchar](50) NULL,
    [status_sefaz]   [int] NOT NULL DEFAULT((0)) ,
 
	[data_cadastro]   [smalldatetime] NOT NULL DEFAULT(getdate()),
	[data_ultima_alteracao]    [smalldatetime]     NULL,
	[usuario_cadastro_id]    [int] NULL,
	[usuario_alteracao_id]   [int] NULL,
    [empresa_id]   [int] NULL,
    [recibo_sefaz] [varchar](15) NULL,
	[protocolo_sefaz]  [varchar](20) NULL ,
    [protocolo_cancelamento]  [varchar](20) NULL, 
 CONSTRAINT [PK_nf_saida_manifesto_documento] PRIMARY KEY CLUSTERED 
(
	[nf_saida_manifesto_documento_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 100) ON[PRIMARY]
) ON[PRIMARY] ";
                TB.Add(SQL);
                // Keyed by the header id, so each header has at most one XML row. The cascade
                // added next deletes it together with the header.
                SQL = @"  CREATE TABLE [dbo].[nf_saida_manifesto_documento_xml](
	[nf_saida_manifesto_documento_id] [int] NOT NULL, 	
	[xml_retorno] [varchar](max) NULL,
	[xml_envio] [varchar](max) NULL,
	[xml_cancelamento]   [varchar](max) NULL,
 CONSTRAINT [PK_nf_saida_manifesto_documento_xml] PRIMARY KEY CLUSTERED 
(
	[nf_saida_manifesto_documento_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 100) ON[PRIMARY]
) ON[PRIMARY]  ";
                TB.Add(SQL);
                SQL = @"  ALTER TABLE [dbo].[nf_saida_manifesto_documento_xml]  WITH CHECK ADD  CONSTRAINT [FK_nf_saida_manifesto_documento_xml_nf_saida_manifesto_documento] FOREIGN KEY([nf_saida_manifesto_documento_id])
                     REFERENCES [dbo].[nf_saida_manifesto_documento]([nf_saida_manifesto_documento_id])
                     ON UPDATE CASCADE
                     ON DELETE CASCADE
 GO";
                TB.Add(SQL);
                SQL = @"CREATE TABLE [dbo].[nf_saida_manifesto_documento_percurso](
		nf_saida_manifesto_documento_percurso_id[int] IDENTITY(1, 1) NOT NULL,
		[nf_saida_manifesto_documento_id] [int] NOT NULL,
	    UFPer varchar(2) not null,
 CONSTRAINT [PK_nf_saida_manifesto_documento_percurso] PRIMARY KEY CLUSTERED 
(
	nf_saida_manifesto_documento_percurso_id ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 100) ON[PRIMARY]
 ) ON[PRIMARY] ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[nf_saida_manifesto_documento_percurso]  WITH CHECK ADD CONSTRAINT [FK_nf_saida_manifesto_documento_percurso_nf_saida_manifesto_documento] FOREIGN KEY([nf_saida_manifesto_documento_id])
                  REFERENCES [dbo].[nf_saida_manifesto_documento]([nf_saida_manifesto_documento_id])
                   ON UPDATE CASCADE
                  ON DELETE CASCADE
                  GO ";
                TB.Add(SQL);
                // dhIniViagem is smalldatetime, so the stored time is rounded to the minute.
                // cMunCarrega is a seven-character NOT NULL code.
                SQL = @"  CREATE TABLE [dbo].[nf_saida_manifesto_documento_carregamento](
	 nf_saida_manifesto_documento_carregamento_id[int] IDENTITY(1, 1) NOT NULL,
	 nf_saida_manifesto_documento_id [int] NOT NULL,
	 cMunCarrega varchar(7) not null,
     dhIniViagem smalldatetime NOT NULL,
 CONSTRAINT [PK_nf_saida_manifesto_documento_carregamento] PRIMARY KEY CLUSTERED 
(
	nf_saida_manifesto_documento_carregamento_id ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 100) ON[PRIMARY]
 ) ON[PRIMARY] ";
                TB.Add(SQL);
                SQL = @"  ALTER TABLE [dbo].[nf_saida_manifesto_documento_carregamento]  WITH CHECK ADD CONSTRAINT [FK_nf_saida_manifesto_documento_carregamento_nf_saida_manifesto_documento] FOREIGN KEY([nf_saida_manifesto_documento_id])
                  REFERENCES [dbo].[nf_saida_manifesto_documento]([nf_saida_manifesto_documento_id])
                   ON UPDATE CASCADE
                  ON DELETE CASCADE
                  ";
                TB.Add(SQL);
                SQL = @" CREATE TABLE [dbo].[nf_saida_manifesto_documento_motorista](
 nf_saida_manifesto_documento_motorista_id[int] IDENTITY(1, 1) NOT NULL,
[nf_saida_manifesto_documento_id] [int] NOT NULL,
	motorista_id int not null default 0,

 CONSTRAINT [PK_nf_saida_manifesto_documento_motorista] PRIMARY KEY CLUSTERED 
(
	nf_saida_manifesto_documento_motorista_id ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 100) ON[PRIMARY]
 ) ON[PRIMARY] ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[nf_saida_manifesto_documento_motorista]  WITH CHECK ADD CONSTRAINT [FK_nf_saida_manifesto_documento_motorista_nf_saida_manifesto_documento] FOREIGN KEY([nf_saida_manifesto_documento_id])
                  REFERENCES [dbo].[nf_saida_manifesto_documento]([nf_saida_manifesto_documento_id])
                   ON UPDATE CASCADE
                  ON DELETE CASCADE
                  ";
                TB.Add(SQL);
                // tipo_veiculo and veiculo_id default to 0 and have no foreign key to veiculo, so
                // a 0 or a deleted vehicle id is accepted.
                SQL = @"CREATE TABLE [dbo].[nf_saida_manifesto_documento_veiculo](
		 
nf_saida_manifesto_documento_veiculo_id[int] IDENTITY(1, 1) NOT NULL,
		[nf_saida_manifesto_documento_id] [int] NOT NULL,
        tipo_veiculo int not null default 0,
        veiculo_id int not null default 0,

 CONSTRAINT [PK_nf_saida_manifesto_documento_veiculo] PRIMARY KEY CLUSTERED 
(
	nf_saida_manifesto_documento_veiculo_id ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 100) ON[PRIMARY]
) ON[PRIMARY] ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[nf_saida_manifesto_documento_veiculo]  WITH CHECK ADD CONSTRAINT [FK_nf_saida_manifesto_documento_veiculo_nf_saida_manifesto_documento] FOREIGN KEY([nf_saida_manifesto_documento_id])
	   REFERENCES [dbo].[nf_saida_manifesto_documento]([nf_saida_manifesto_documento_id])
	    ON UPDATE CASCADE
	   ON DELETE CASCADE
	   GO ";
                TB.Add(SQL);
                SQL = @"  CREATE TABLE [dbo].[nf_saida_manifesto_documento_descarregamento](
	 nf_saida_manifesto_documento_descarregamento_id[int] IDENTITY(1, 1) NOT NULL,
	 nf_saida_manifesto_documento_id [int] NOT NULL,
	 cMunDescarga varchar(7) not null,
 CONSTRAINT [PK_nf_saida_manifesto_documento_descarregamento] PRIMARY KEY CLUSTERED 
(
	nf_saida_manifesto_documento_descarregamento_id ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 100) ON[PRIMARY]
 ) ON[PRIMARY] ";
                TB.Add(SQL);
                SQL = @"  ALTER TABLE [dbo].[nf_saida_manifesto_documento_descarregamento]  WITH CHECK ADD CONSTRAINT [FK_nf_saida_manifesto_documento_descarregamento_nf_saida_manifesto_documento] FOREIGN KEY([nf_saida_manifesto_documento_id])
                  REFERENCES [dbo].[nf_saida_manifesto_documento]([nf_saida_manifesto_documento_id])
                   ON UPDATE CASCADE
                  ON DELETE CASCADE
                  GO ";
                TB.Add(SQL);
                SQL = @"CREATE TABLE [dbo].[nf_saida_manifesto_documento_cte](
		nf_saida_manifesto_documento_cte_id[int] IDENTITY(1, 1) NOT NULL,
		[nf_saida_manifesto_documento_id] [int] NOT NULL,
        chCTe[varchar](50) NOT NULL DEFAULT(''),
 CONSTRAINT [PK_nf_saida_manifesto_documento_cte] PRIMARY KEY CLUSTERED 
(
	 nf_saida_manifesto_documento_cte_id ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 100) ON[PRIMARY]
 ) ON[PRIMARY] ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[nf_saida_manifesto_documento_cte]  WITH CHECK ADD CONSTRAINT [FK_nf_saida_manifesto_documento_cte_nf_saida_manifesto_documento] FOREIGN KEY([nf_saida_manifesto_documento_id])
                 REFERENCES [dbo].[nf_saida_manifesto_documento]([nf_saida_manifesto_documento_id])
                  ON UPDATE CASCADE
                 ON DELETE CASCADE
                 GO ";
                TB.Add(SQL);
                SQL = @"  ALTER TABLE nf_saida_manifesto_documento ADD encerrado varchar (1) NOT NULL DEFAULT 'N'  ";
                TB.Add(SQL);
                SQL = @"  ALTER TABLE empresa ADD serie_mdfe varchar (4)  NULL DEFAULT ''  ";
                TB.Add(SQL);
                // Added NOT NULL with DEFAULT 2, so every existing empresa row receives 2 at once.
                // serie_mdfe, by contrast, is nullable and stays NULL on old rows.
                SQL = @"  ALTER TABLE empresa ADD tpAmb_mdfe int NOT NULL DEFAULT 2  ";
                TB.Add(SQL);
                SQL = @"  ALTER TABLE nf_saida_manifesto_documento ADD encerrado varchar (1) NOT NULL DEFAULT 'N'  ";
                TB.Add(SQL);
                SQL = @"  ALTER TABLE natureza_operacao ADD substituicao_documento_fiscal varchar (1) NOT NULL DEFAULT 'N'  ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE nf_saida_manifesto_documento ADD protocolo_encerramento [varchar](20) NULL DEFAULT '' ";
                TB.Add(SQL);
                // Adds four product dimensions as nullable DECIMAL(14,4) with default 0. Products
                // that already exist read NULL.
                SQL = @" ALTER TABLE PRODUTO ADD metro_cubico DECIMAL(14,4) NULL DEFAULT 0 ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE PRODUTO ADD largura DECIMAL(14,4) NULL DEFAULT 0 ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE PRODUTO ADD altura DECIMAL(14,4) NULL DEFAULT 0 ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE PRODUTO ADD comprimento DECIMAL(14,4) NULL DEFAULT 0 ";
                TB.Add(SQL);
                // These columns on nf_saida_conhecimento_frete are NOT NULL with defaults.
                // Existing rows get '' or 0.00 at once, and later inserts may omit them.
                SQL = @" ALTER TABLE nf_saida_conhecimento_frete ADD cst[varchar](20) not null DEFAULT '' ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE nf_saida_conhecimento_frete ADD aliquota_icms DECIMAL(14,2) not null DEFAULT 0.00 ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE nf_saida_conhecimento_frete ADD valor_icms DECIMAL(14,2) not null DEFAULT 0.00 ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE nf_saida_conhecimento_frete ADD aliquota_pis DECIMAL(14,2) not null DEFAULT 0.00 ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE nf_saida_conhecimento_frete ADD aliquota_cofins DECIMAL(14,2) not null DEFAULT 0.00 ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE nf_saida_conhecimento_frete ADD valor_pis DECIMAL(14,2) not null DEFAULT 0.00 ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE nf_saida_conhecimento_frete ADD valor_cofins DECIMAL(14,2) not null DEFAULT 0.00 ";
                TB.Add(SQL);
                // Widens nome_produto to 300 characters and keeps it NOT NULL. The descricao
                // column in produto_ean is widened to the same length.
                SQL = @" alter TABLE produto alter column nome_produto varchar(300) not null ";
                TB.Add(SQL);
                SQL = @" alter TABLE produto_ean alter column descricao varchar(300) not null ";
                TB.Add(SQL);
                SQL = @" alter TABLE orcamento ADD nome_pessoa varchar(150) not null default ''";
                TB.Add(SQL);
                // produto_medicamento has no primary key, so nothing stops two rows for one
                // product. The foreign key added next cascades from produto and removes every such
                // row when the product is deleted.
                SQL = @" CREATE TABLE [dbo].[produto_medicamento](
	[produto_id] [int] NOT NULL,
	[registro_ms] [varchar](10) NULL DEFAULT(''),
	[classe_terapeutica] [varchar](200) NULL DEFAULT(''),
	[laboratorio_id] [int] NULL DEFAULT((0)),
	[unidade_medida_id] [int] NULL DEFAULT((0)),
	[principio_ativo] [varchar](200) NULL DEFAULT(''),
	[substancia_id] [int] NULL DEFAULT((0)),
	[qte_emb] [int] NULL DEFAULT((0)),
	[valor_comprimido] [numeric](12, 4) NULL DEFAULT((0.0000)),
	[farmacia_popular] [varchar](1) NULL DEFAULT('N'),
	[uso_medicamento] [int] NULL DEFAULT((0))
) ON[PRIMARY] ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[produto_medicamento]  WITH CHECK ADD CONSTRAINT [FK_produto_medicamento] FOREIGN KEY([produto_id])
                  REFERENCES [dbo].[produto] ([produto_id])
                  ON UPDATE CASCADE
                  ON DELETE CASCADE ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[produto_medicamento]  CHECK CONSTRAINT [FK_produto_medicamento] ";
                TB.Add(SQL);
                // Four extra instruction lines, nullable with default ''. Existing bank accounts
                // read NULL until written.
                SQL = @" ALTER TABLE conta_bancaria ADD [instrucao_3] [varchar](100) NULL DEFAULT('') ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE conta_bancaria ADD [instrucao_4] [varchar](100) NULL DEFAULT('') ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE conta_bancaria ADD [instrucao_5] [varchar](100) NULL DEFAULT('') ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE conta_bancaria ADD [instrucao_6] [varchar](100) NULL DEFAULT('') ";
                TB.Add(SQL);
                // NOT NULL with default 0, so every existing conta_bancaria row gets 0 for both
                // day counts at once.
                SQL = @" ALTER TABLE conta_bancaria ADD [quantidade_dias_multa] INT NOT NULL DEFAULT 0 ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE conta_bancaria ADD [quantidade_dias_desconto] INT NOT NULL DEFAULT 0 ";
                TB.Add(SQL);
                // Existing card brands receive 1 during the ADD, because the column is NOT NULL
                // with a default.
                SQL = @" ALTER TABLE bandeira_cartao ADD [prazo_recebimento] INT NOT NULL DEFAULT 1 ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE conta_bancaria ADD [convenio] VARCHAR(20)  NULL DEFAULT '' ";
                TB.Add(SQL);
                // Switching proPred to NOT NULL is rejected while any row holds NULL there. That
                // can happen because the CREATE above declares the column nullable.
                SQL = @"  ALTER TABLE [dbo].[nf_saida_conhecimento_frete]  ALTER COLUMN proPred  [varchar](60) NOT NULL ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE conta_bancaria ADD [CNAB] int not null DEFAULT 1";
                TB.Add(SQL);
                SQL = @"ALTER TABLE terminal_configuracao add chave_farmacia_popular  varchar (1000)  NULL DEFAULT  ''";
                TB.Add(SQL);

                SQL = @" ALTER TABLE pessoa_venda ADD senha_farmacia_popular varchar(20) NULL DEFAULT('') ";
                TB.Add(SQL);
                // cpf, crm and uf_crm are NOT NULL. nf_saida_id is nullable, so a row can exist
                // before any invoice is attached. total is made nullable again by an ALTER COLUMN
                // further down.
                SQL = @"  CREATE TABLE [dbo].[farmacia_popular](
	 [farmacia_popular_id]   [int] IDENTITY(1,1) NOT NULL,	
	 data_prescricao date not null ,
	 nf_saida_id[int] NULL,
	cpf varchar(11) not null,
	[crm]   [varchar](30) NOT NULL,
	[uf_crm] [varchar](2) NOT NULL,
	[pre_autorizacao] [varchar](30) NULL DEFAULT(''), 
	[autorizacao]    [varchar](30) NULL DEFAULT(''),
	[total]  [decimal](12, 2) NOT NULL DEFAULT((0.00)),
 	[data_cadastro]       [smalldatetime]    NOT NULL DEFAULT(getdate()), 
 	[data_ultima_alteracao]    [smalldatetime]  NULL, 
 	[usuario_cadastro_id]  [int] NULL,
	[usuario_alteracao_id] [int] NULL, 
 	[empresa_id]  [int] NULL, 
 			
       CONSTRAINT [PK_farmacia_popular] PRIMARY KEY CLUSTERED 
       (
         [farmacia_popular_id] ASC
       )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 100) ON[PRIMARY]
       ) ON[PRIMARY] ";
                TB.Add(SQL);
                // Item rows belong to a farmacia_popular row through the cascading key added next,
                // so deleting the header deletes its items. produto_id is not constrained.
                SQL = @" CREATE TABLE [dbo].[farmacia_popular_itens](
	   farmacia_popular_itens_id[int] IDENTITY(1,1) NOT NULL,
	 [farmacia_popular_id]  [int]  NOT NULL,
	 produto_id int not null ,
	 [preco_venda] [decimal](12, 4) NULL DEFAULT((0.0000)),
  
 [quantidade_prescrita]  [decimal](12, 4) NULL DEFAULT((0.0000)),
	   [total_autorizado]  [decimal](12, 4) NULL DEFAULT((0.0000)),
	   [quantidade_solicitada] [decimal](12, 4) NULL DEFAULT((0.0000)),
		
		
 CONSTRAINT [PK_farmacia_popular_itens] PRIMARY KEY CLUSTERED 
(
	 [farmacia_popular_itens_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 100) ON[PRIMARY]
) ON[PRIMARY] ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[farmacia_popular_itens]  WITH CHECK ADD CONSTRAINT [FK_farmacia_popular_itens_farmacia_popular] FOREIGN KEY([farmacia_popular_id])
 REFERENCES [dbo].[farmacia_popular] ([farmacia_popular_id])
  ON UPDATE CASCADE 
  ON DELETE CASCADE 
 GO";
                TB.Add(SQL);
                SQL = @" ALTER TABLE produto_medicamento ALTER COLUMN registro_ms varchar(20) null ";
                TB.Add(SQL);
                // Removes that named column from farmacia_popular_itens, discarding its values.
                // Where the column is absent, the server rejects the statement and the loop logs
                // it.
                SQL = @" ALTER TABLE farmacia_popular_itens DROP COLUMN preco_venda_autoizado ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE farmacia_popular ADD vendedor_id int NOT NULL DEFAULT 0 ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE farmacia_popular ADD total_autorizado decimal(12, 2)  NULL DEFAULT 0.00  ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE conta_bancaria ADD digito_inicial_nosso_numero INT NOT NULL DEFAULT 0 ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE nf_saida_manifesto_documento ADD [qNFe] [int]  NULL  DEFAULT 0 ";
                TB.Add(SQL);
                // quantidade_prescrita is already part of the CREATE above, so on a table created
                // in this run the ADD is rejected. On a table lacking the column, NOT NULL DEFAULT
                // 0.0000 fills existing rows.
                SQL = @" ALTER TABLE farmacia_popular_itens ADD quantidade_prescrita [decimal](12, 4)  NOT NULL DEFAULT 0.0000 ";
                TB.Add(SQL);
                // Turns preco_venda NOT NULL, which fails if any item holds NULL. The ADD DEFAULT
                // that follows is accepted only where the column has no default yet.
                SQL = @" ALTER TABLE farmacia_popular_itens ALTER COLUMN preco_venda [decimal](12, 4) NOT NULL  ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[farmacia_popular_itens]  ADD DEFAULT((0.0000)) FOR [preco_venda] ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE unidade_medida ADD venda_fracionada VARCHAR(1) NOT NULL DEFAULT 'N' ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE farmacia_popular ALTER COLUMN total_autorizado [decimal](12, 2)  NULL  ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE farmacia_popular ALTER COLUMN total [decimal](12, 2)  NULL  ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE conta_bancaria ADD [numero_remessa] INT NOT NULL DEFAULT 0 ";
                TB.Add(SQL);
                // Makes ean_principal unique across produto. The server rejects it if two products
                // share a value, and as a UNIQUE constraint it lets only one product hold NULL
                // there.
                SQL = @" ALTER TABLE produto ADD CONSTRAINT AK_ean_principal UNIQUE(ean_principal) ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE conta_pagar_receber ADD [numero_remessa] INT NOT NULL DEFAULT 0 ";
                TB.Add(SQL);
                SQL = @" CREATE TABLE [dbo].[remessa_enviada](
	        remessa_enviada_id[int] IDENTITY(1,1) NOT NULL,
	        [numero_remessa]  [int]  NOT NULL, 	        
	        [data_cadastro]   [smalldatetime]    NOT NULL DEFAULT(getdate()), 
 	        [usuario_cadastro_id]  [int] NULL, 
 	        [empresa_id]  [int] NULL,
 			
       CONSTRAINT [PK_remessa_enviada] PRIMARY KEY CLUSTERED 
       (
         [remessa_enviada_id] ASC
       )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 100) ON[PRIMARY]
       ) ON[PRIMARY] ";
                TB.Add(SQL);
                // The table starts with id, person, invoice and value columns. The ALTERs after
                // its foreign key add date, audit and company columns, three of them NOT NULL with
                // no default. The server accepts those only while the table is empty, as it is
                // right after this CREATE.
                SQL = @" CREATE TABLE [dbo].[pessoa_vale_credito](
	[pessoa_vale_credito_id][int] IDENTITY(1,1) NOT NULL,
	[pessoa_id][int] NOT NULL,
	[nf_saida_id][int] NOT NULL DEFAULT 0,
	[valor][decimal](12, 2)  NOT NULL DEFAULT 0,

 CONSTRAINT [pk_pessoa_vale_credito] PRIMARY KEY CLUSTERED 
(
	[pessoa_vale_credito_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 100) ON[PRIMARY]
) ON[PRIMARY] ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[pessoa_vale_credito]  WITH NOCHECK ADD CONSTRAINT [FK_pessoa_vale_credito] FOREIGN KEY([pessoa_id])
  REFERENCES [dbo].[pessoa] ([pessoa_id])
  ON UPDATE CASCADE
  ON DELETE CASCADE ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[pessoa_vale_credito] CHECK CONSTRAINT [FK_pessoa_vale_credito] ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE pessoa_vale_credito ADD [data_movimento] date NOT NULL ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE pessoa_vale_credito ADD [data_cadastro] smalldatetime NOT NULL DEFAULT(getdate())";
                TB.Add(SQL);
                SQL = @" ALTER TABLE pessoa_vale_credito ADD [usuario_cadastro_id] int NOT NULL ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE pessoa_vale_credito ADD [empresa_id] int NOT NULL ";
                TB.Add(SQL);
                // quantidade_ponto is an integer count defaulting to 0. The key on pessoa_id is
                // added with NOCHECK, then enabled, and it cascades deletes from pessoa.
                SQL = @" CREATE TABLE [dbo].[pessoa_cartao_fidelidade](
	[pessoa_cartao_fidelidade_id][int] IDENTITY(1,1) NOT NULL,
	[pessoa_id][int] NOT NULL,
	[nf_saida_id][int] NOT NULL DEFAULT 0,
	[quantidade_ponto][int] NOT NULL DEFAULT 0,
 CONSTRAINT [pk_pessoa_cartao_fidelidade] PRIMARY KEY CLUSTERED 
(
	[pessoa_cartao_fidelidade_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 100) ON[PRIMARY]
) ON[PRIMARY]";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[pessoa_cartao_fidelidade]  WITH NOCHECK ADD CONSTRAINT [FK_pessoa_cartao_fidelidade] FOREIGN KEY([pessoa_id])
  REFERENCES [dbo].[pessoa] ([pessoa_id])
  ON UPDATE CASCADE
  ON DELETE CASCADE";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[pessoa_cartao_fidelidade] CHECK CONSTRAINT [FK_pessoa_cartao_fidelidade] ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE pre_venda_item ADD[local_estoque_id] int NULL ";
                TB.Add(SQL);
                // transferencia holds origin and destination company and location ids with no
                // foreign keys. status_transferencia is added later as NOT NULL DEFAULT 'A', so
                // every transfer existing at that point gets 'A'.
                SQL = @" CREATE TABLE [dbo].[transferencia](
	        transferencia_id[int] IDENTITY(1,1) NOT NULL,
	        [empresa_origem]  [int]  NOT NULL,
	        [empresa_destino]  [int]  NOT NULL,
	        [local_estoque_origem]  [int]  NOT NULL, 
	        [local_estoque_destino]  [int]  NOT NULL,
	        [data_transferencia]  [date]  NOT NULL,	
	        [data_cadastro]   [smalldatetime]    NOT NULL DEFAULT(getdate()), 
 	        [usuario_cadastro_id]  [int] NULL, 
 	        [empresa_id]  [int] NULL,
 			
       CONSTRAINT [PK_transferencia] PRIMARY KEY CLUSTERED 
       (
         [transferencia_id] ASC
       )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 100) ON[PRIMARY]
       ) ON[PRIMARY] ";
                TB.Add(SQL);
                // Items reference their transferencia with a cascade and reference produto without
                // one. A product that has transfer items therefore cannot be deleted while those
                // rows exist.
                SQL = @"  CREATE TABLE [dbo].[transferencia_itens](
	[transferencia_itens_id][int] IDENTITY(1,1) NOT NULL,
	[transferencia_id][int] NOT NULL,
	[produto_id][int] NOT NULL,
	[quantidade][decimal](18, 4) NOT NULL DEFAULT 0,
 CONSTRAINT [pk_transferencia_itens] PRIMARY KEY CLUSTERED 
(
	[transferencia_itens_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 100) ON[PRIMARY]
) ON[PRIMARY] ";
                TB.Add(SQL);
                SQL = @"  ALTER TABLE [dbo].[transferencia_itens]  WITH NOCHECK ADD CONSTRAINT [FK_transferencia_itens] FOREIGN KEY([transferencia_id])
  REFERENCES [dbo].[transferencia] ([transferencia_id])
  ON UPDATE CASCADE
  ON DELETE CASCADE ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[transferencia_itens] CHECK CONSTRAINT [FK_transferencia_itens] ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[transferencia_itens]  WITH CHECK ADD CONSTRAINT [FK_transferencia_itens_produto] FOREIGN KEY([produto_id])
  REFERENCES [dbo].[produto] ([produto_id]) ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[transferencia_itens]  CHECK CONSTRAINT [FK_transferencia_itens_produto] ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE transferencia ADD[status_transferencia] varchar(1) not null DEFAULT 'A'";
                TB.Add(SQL);
                // mva on nf_saida_itens is DECIMAL(10,2) and nullable, with default 0 applied to
                // new rows only.
                SQL = @" alter TABLE nf_saida_itens add mva decimal(10,2) null DEFAULT 0";
                TB.Add(SQL);
                // Origin and destination invoice ids are NOT NULL. data_devolucao defaults to
                // getdate(), and the date type keeps only the day. The foreign keys to nf_saida
                // for these columns are added much further down.
                SQL = @" CREATE TABLE [dbo].[devolucao](
	 [devolucao_id] [int] IDENTITY(1,1) NOT NULL,
	 [nf_saida_id_origem]  [int] not NULL, 			
	 [nf_saida_id_destino]  [int] not NULL, 				
	 [data_devolucao]  [date]  NOT NULL DEFAULT(getdate()), 
	 [destino_credito] [int] not NULL, 
	 [valor][decimal](18, 4) NOT NULL DEFAULT 0,
 	[usuario_cadastro_id]  [int] NULL, 
 	[empresa_id]  [int] NULL,
 			
       CONSTRAINT [PK_devolucao] PRIMARY KEY CLUSTERED 
       (
         [devolucao_id] ASC
       )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 100) ON[PRIMARY]
       ) ON[PRIMARY] ";
                TB.Add(SQL);
                SQL = @"  CREATE TABLE [dbo].[devolucao_fatura](
	[devolucao_fatura_id][int] IDENTITY(1,1) NOT NULL,
	[devolucao_id][int] NOT NULL,
	[conta_pagar_receber_id][int] NOT NULL,
	[valor][decimal](18, 4) NOT NULL DEFAULT 0,
 CONSTRAINT [pk_devolucao_fatura] PRIMARY KEY CLUSTERED 
(
	[devolucao_fatura_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 100) ON[PRIMARY]
) ON[PRIMARY] ";
                TB.Add(SQL);
                // This key is added WITH NOCHECK and is not followed by CHECK CONSTRAINT. A
                // NOCHECK add still leaves the key enabled for new rows; only existing rows go
                // unchecked.
                SQL = @" ALTER TABLE [dbo].[devolucao_fatura]  WITH NOCHECK ADD CONSTRAINT [FK_ddevolucao_fatura] FOREIGN KEY([devolucao_id])
  REFERENCES [dbo].[devolucao] ([devolucao_id])
  ON UPDATE CASCADE
  ON DELETE CASCADE ";
                TB.Add(SQL);
                SQL = @" CREATE TABLE [dbo].[devolucao_itens](
	[devolucao_itens_id][int] IDENTITY(1,1) NOT NULL,
	[devolucao_id][int] NOT NULL,
	[produto_id][int] NOT NULL,
 [nf_saida_itens_id_origem][int] NOT NULL,	
 [quantidade][decimal](18, 4) NOT NULL DEFAULT 0,
 [preco_venda][decimal](18, 4) NOT NULL DEFAULT 0,
 [valor_desconto][decimal](18, 4) NOT NULL DEFAULT 0,
 [valor_despesa][decimal](18, 4) NOT NULL DEFAULT 0,
 [valor_total][decimal](18, 4) NOT NULL DEFAULT 0,
 CONSTRAINT [pk_devolucao_itens] PRIMARY KEY CLUSTERED 
(
	[devolucao_itens_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 100) ON[PRIMARY]
) ON[PRIMARY] ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[devolucao_itens]  WITH NOCHECK ADD CONSTRAINT [FK_devolucao_itens] FOREIGN KEY([devolucao_id])
  REFERENCES [dbo].[devolucao] ([devolucao_id])
  ON UPDATE CASCADE
  ON DELETE CASCADE ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[devolucao_itens] CHECK CONSTRAINT [FK_devolucao_itens] ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[devolucao_itens]  WITH CHECK ADD CONSTRAINT [FK_devolucao_itens_produto] FOREIGN KEY([produto_id])
  REFERENCES [dbo].[produto] ([produto_id]) ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[devolucao_itens]  CHECK CONSTRAINT [FK_devolucao_itens_produto] ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE nf_saida_conhecimento_frete add observacao[varchar](5000)  null ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE orcamento_item ADD[local_estoque_id] int NULL ";
                TB.Add(SQL);
                // Both columns are nullable. lista_notas_importada is then widened from 300 to
                // 5000 characters by the ALTER COLUMN below, which also applies where the column
                // already exists at 300.
                SQL = @" ALTER TABLE nf_saida ADD[modelo_importado] [varchar](2)  null";
                TB.Add(SQL);
                SQL = @" ALTER TABLE nf_saida ADD[lista_notas_importada] [varchar](300)  null";
                TB.Add(SQL);
                SQL = @" ALTER TABLE produto ADD familia_preco_id int null ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE nf_saida ALTER COLUMN lista_notas_importada[varchar](5000) null  ";
                TB.Add(SQL);
                // Each row links a header to a contratante_id with a cascade. The DROP COLUMN that
                // follows removes contratante_id from the header itself, discarding any values
                // still held there.
                SQL = @"  CREATE TABLE [dbo].[nf_saida_manifesto_documento_contratante](
	 nf_saida_manifesto_documento_contratante_id[int] IDENTITY(1, 1) NOT NULL,
	 nf_saida_manifesto_documento_id [int] NOT NULL,
	 contratante_id int not null,
 CONSTRAINT [PK_nf_saida_manifesto_documento_contratante] PRIMARY KEY CLUSTERED 
(
	nf_saida_manifesto_documento_contratante_id ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 100) ON[PRIMARY]
 ) ON[PRIMARY] ";
                TB.Add(SQL);
                SQL = @"  ALTER TABLE [dbo].[nf_saida_manifesto_documento_contratante]  WITH CHECK ADD CONSTRAINT [FK_nf_saida_manifesto_documento_contratante_nf_saida_manifesto_documento] FOREIGN KEY([nf_saida_manifesto_documento_id])
                  REFERENCES [dbo].[nf_saida_manifesto_documento]([nf_saida_manifesto_documento_id])
                   ON UPDATE CASCADE
                  ON DELETE CASCADE
                  GO";
                TB.Add(SQL);
                SQL = @" ALTER TABLE nf_saida_manifesto_documento DROP COLUMN contratante_id ";
                TB.Add(SQL);
                SQL = @"  ALTER TABLE  terminal_configuracao ADD porta_impressora_matricial varchar(500) NULL ";
                TB.Add(SQL);
                // Percentage columns on pre_venda_item, nf_saida_itens and nf_entrada_itens become
                // nullable DECIMAL(18,6). Widening precision and scale keeps every stored value.
                SQL = @" alter TABLE pre_venda_item alter column percentual_desconto Decimal(18, 6) null";
                TB.Add(SQL);
                SQL = @" alter TABLE pre_venda_item alter column percentual_acrescimo Decimal(18, 6) null";
                TB.Add(SQL);
                SQL = @" alter TABLE nf_saida_itens alter column percentual_desconto Decimal(18, 6) null";
                TB.Add(SQL);
                SQL = @" alter TABLE nf_saida_itens alter column percentual_despesas Decimal(18, 6) null";
                TB.Add(SQL);
                SQL = @" alter TABLE nf_saida_itens alter column percentual_ipi Decimal(18, 6) null";
                TB.Add(SQL);
                SQL = @" alter TABLE nf_saida_itens alter column percentual_frete Decimal(18, 6) null";
                TB.Add(SQL);
                SQL = @" alter TABLE nf_saida_itens alter column percentual_seguro Decimal(18, 6) null";
                TB.Add(SQL);
                SQL = @" alter TABLE nf_entrada_itens alter column percentual_desconto Decimal(18, 6) null";
                TB.Add(SQL);
                SQL = @" alter TABLE nf_entrada_itens alter column percentual_despesas Decimal(18, 6) null";
                TB.Add(SQL);
                SQL = @" alter TABLE nf_entrada_itens alter column percentual_ipi Decimal(18, 6) null";
                TB.Add(SQL);
                SQL = @" alter TABLE nf_entrada_itens alter column percentual_frete Decimal(18, 6) null";
                TB.Add(SQL);
                SQL = @" alter TABLE nf_entrada_itens alter column percentual_seguro Decimal(18, 6) null";
                TB.Add(SQL);
                // Nullable with default 13. Existing pre-sales read NULL, and new ones without an
                // explicit value get 13.
                SQL = @"  ALTER TABLE pre_venda ADD natureza_operacao_id int  NULL DEFAULT 13";
                TB.Add(SQL);
                // menu_permissao and permissoes get a modulo column with different defaults, 'R'
                // and 'NFCe'. Both are NOT NULL, so every existing row takes its table's default.
                SQL = @"  ALTER TABLE menu_permissao ADD modulo varchar(10) NOT NULL DEFAULT 'R'";
                TB.Add(SQL);
                SQL = @"  ALTER TABLE permissoes ADD modulo varchar(10) NOT NULL DEFAULT 'NFCe'";
                TB.Add(SQL);
                SQL = @"  ALTER TABLE login ADD grupo_usuario_pdv_id int NOT NULL DEFAULT 0";
                TB.Add(SQL);
                SQL = @" ALTER TABLE nf_saida_manifesto_documento_contratante ADD RNTRC[varchar](50) null  ";
                TB.Add(SQL);
                SQL = @"ALTER TABLE nf_entrada add descontar_icms_desonerado varchar(1) NOT NULL DEFAULT  'N'";
                TB.Add(SQL);
                // NOT NULL DEFAULT 1058 writes 1058 into every existing address during the ADD.
                SQL = @"ALTER TABLE pessoa_endereco add codigo_pais int NOT NULL DEFAULT 1058";
                TB.Add(SQL);
                SQL = @"ALTER TABLE pre_venda add entrega_domicilio varchar(1) NOT NULL DEFAULT  'N'";
                TB.Add(SQL);
                // pais_id has no IDENTITY, so every insert must supply the id, and the key rejects
                // a repeated one.
                SQL = @"CREATE TABLE [dbo].[pais](
  [pais_id][int] NOT NULL,
  [nome_pais] [varchar](60) NOT NULL,
data_cadastro [smalldatetime]  NOT NULL DEFAULT(getdate()),
usuario_cadastro_id [int] NULL,
data_ultima_alteracao [smalldatetime] NULL,
usuario_alteracao_id [int] NULL,
 CONSTRAINT [PK_pais] PRIMARY KEY CLUSTERED 
(
  [pais_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]
) ON[PRIMARY]";
                TB.Add(SQL);
                // Two cascading keys, to pessoa and to grupo, so deleting either side removes the
                // link rows. Only the IDENTITY id is unique, so the same person-group pair can be
                // stored twice.
                SQL = @"CREATE TABLE [dbo].[pessoa_grupo_comissao](
  [pessoa_grupo_comissao_id][int] IDENTITY(1,1) NOT NULL,
  [pessoa_id][int] NOT NULL,
  [grupo_id][int] NOT NULL,
 CONSTRAINT [PK_pessoa_grupo_comissao] PRIMARY KEY CLUSTERED 
(
  [pessoa_grupo_comissao_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]
) ON[PRIMARY]";
                TB.Add(SQL);
                SQL = @"  ALTER TABLE [dbo].[pessoa_grupo_comissao]  WITH CHECK ADD CONSTRAINT [FK_pessoa_grupo_comissao_pessoa] FOREIGN KEY([pessoa_id])
                  REFERENCES [dbo].[pessoa]([pessoa_id])
                   ON UPDATE CASCADE
                  ON DELETE CASCADE ";
                TB.Add(SQL);
                SQL = @"  ALTER TABLE [dbo].[pessoa_grupo_comissao]  WITH CHECK ADD CONSTRAINT [FK_pessoa_grupo_comissao_grupo] FOREIGN KEY([grupo_id])
                  REFERENCES [dbo].[grupo]([grupo_id])
                   ON UPDATE CASCADE
                  ON DELETE CASCADE ";
                TB.Add(SQL);
                // The ADD followed by ALTER COLUMN leaves comissao_venda as nullable DECIMAL(15,4)
                // whether or not it existed. Where it is missing, the ADD creates it. Where it
                // exists with another type, the ADD fails and the ALTER converts it.
                SQL = @" ALTER TABLE grupo ADD comissao_venda DECIMAL (15,4)  NULL  default 0.00 ";
                TB.Add(SQL);
                SQL = @" alter TABLE grupo alter column comissao_venda Decimal(15, 4) null";
                TB.Add(SQL);
                SQL = @" alter TABLE romaneio ADD observacao varchar(500) default ''";
                TB.Add(SQL);
                // NOT NULL DEFAULT 1 assigns every existing romaneio row to empresa_id 1.
                SQL = @" alter TABLE romaneio ADD empresa_id int NOT NULL default 1";
                TB.Add(SQL);
                SQL = @" ALTER TABLE PRODUTO ADD data_validade date null";
                TB.Add(SQL);
                // pessoa_id, vendedor_id, marca_id and kilometragem are NOT NULL without defaults,
                // so inserts must provide them. pre_venda_id is created nullable here, so the
                // later ADD of the same column is rejected on a table created in this run.
                SQL = @"  CREATE TABLE [dbo].[ordem_servico](
	[ordem_servico_id]  [int] IDENTITY(1,1) NOT NULL,
	[empresa_id] [int] NOT NULL,
	[pessoa_id] [int] NOT NULL,
	[nome_cliente] [varchar](100) NULL DEFAULT(''),
	[vendedor_id] [int] NOT NULL,
	[data_emissao] [date] NULL,
	[data_abertura] [date] NULL,
	[data_fechamento] [date] NULL,
	[observacao] [varchar](1000) NULL,
	[subtotal] [decimal](12, 4) NULL,
 [descontos] [decimal](12, 4) NULL,
	[descontos_pecas] [decimal](12, 4) NULL,
	[descontos_servicos] [decimal](12, 4) NULL,
	[total_pecas] [decimal](12, 4) NULL,
	[total_servicos] [decimal](12, 4) NULL,
	[total] [decimal](12, 4) NULL,
	
 [status_ordem_servico] [varchar](1) NOT NULL DEFAULT('N'),
	[pre_venda_id] [int] NULL,
	[marca_id] [int] NOT NULL,
	[modelo] [varchar](200) NULL,
	[numero_serie] [varchar](50) NULL,
	[placa] [varchar](10) NULL,
	[kilometragem] [int] NOT NULL,
	[defeito_reclamado] [varchar](5000) NULL,
	[avaliacao_tecnica] [varchar](5000) NULL,
	[solucao] [varchar](5000) NULL,
	[data_cadastro] [smalldatetime] NULL DEFAULT(getdate()),
	[data_ultima_alteracao] [smalldatetime] NULL,
	[usuario_cadastro_id] [int] NULL,
	[usuario_alteracao_id] [int] NULL,
 CONSTRAINT [PK_ordem_servico] PRIMARY KEY CLUSTERED
(
	[ordem_servico_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]
) ON[PRIMARY] ";
                TB.Add(SQL);
                // Items cascade from ordem_servico and reference produto without a cascade.
                // peca_servico and reservar_estoque default to 'P' and 'N', and
                // percentual_desconto uses DECIMAL(18,6).
                SQL = @" CREATE TABLE [dbo].[ordem_servico_item](
	[ordem_servico_item_id] [int] IDENTITY(1,1) NOT NULL,
	[ordem_servico_id] [int] NOT NULL,
	[produto_id] [int] NOT NULL,
	[tecnico_id] [int] NOT NULL,
	[preco_custo] [decimal](12, 4) NULL DEFAULT 0,
	[preco_venda] [decimal](12, 4) NULL DEFAULT 0,
	[preco_vendido] [decimal](12, 4) NOT NULL DEFAULT 0,
	[valor_desconto] [decimal](12, 4) NULL DEFAULT 0, 
 [quantidade] [decimal](12, 4) NOT NULL DEFAULT 0,
	[total_item] [decimal](12, 4) NOT NULL DEFAULT 0, 
 [observacao] [varchar](100) NULL,
	[percentual_desconto] [decimal](18, 6) NULL DEFAULT((0.0000)),
	
 [peca_servico] [varchar](1) NOT NULL DEFAULT('P'),
	
 [reservar_estoque] [varchar](1) NOT NULL DEFAULT('N'),
	
 [local_estoque_id] [int] NULL,
 CONSTRAINT [PK_ordem_servico_item] PRIMARY KEY CLUSTERED 
(
	[ordem_servico_item_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]
) ON[PRIMARY] ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[ordem_servico_item]  WITH CHECK ADD  CONSTRAINT [FK_ordem_servico_item_ordem_servico] FOREIGN KEY([ordem_servico_id])
  REFERENCES [dbo].[ordem_servico]([ordem_servico_id])
  ON UPDATE CASCADE
  ON DELETE CASCADE ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[ordem_servico_item] CHECK CONSTRAINT [FK_ordem_servico_item_ordem_servico] ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[ordem_servico_item]    WITH CHECK ADD CONSTRAINT [FK_ordem_servico_item_produto] FOREIGN KEY([produto_id])
  REFERENCES [dbo].[produto] ([produto_id]) ";
                TB.Add(SQL);
                SQL = @"ALTER TABLE [dbo].[ordem_servico_item] CHECK CONSTRAINT [FK_ordem_servico_item_produto] ";
                TB.Add(SQL);
                SQL = @"  CREATE TABLE [dbo].[marca](
	[marca_id]  [int] IDENTITY(1,1) NOT NULL,
	[nome_marca] [varchar](100) NULL DEFAULT(''),
 CONSTRAINT [PK_marca] PRIMARY KEY CLUSTERED
(
	[marca_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]
) ON[PRIMARY] ";
                TB.Add(SQL);
                SQL = @" alter TABLE ordem_servico ADD tipo_venda_id int NOT NULL default 0";
                TB.Add(SQL);
                SQL = @" alter TABLE ordem_servico ADD pre_venda_id int NOT NULL default 0";
                TB.Add(SQL);
                // Nonclustered index on nf_saida_itens by invoice, then unit. FILLFACTOR 90 leaves
                // a tenth of each leaf page free. A second run fails because an index with this
                // name already exists.
                SQL = @" CREATE NONCLUSTERED INDEX [SK03_nf_saida_itens] ON [dbo].[nf_saida_itens]
                         (
	                         [nf_saida_id],[unidademedida_id] ASC
                         )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 90)";
                TB.Add(SQL);
                // layout_boleto and tipo_emitente are NOT NULL, so existing accounts get 3 and
                // existing nf_entrada rows get '1'. entrega.tipo_entrega below is also NOT NULL
                // and fills existing rows with 2.
                SQL = @" alter TABLE conta_bancaria ADD layout_boleto int NOT NULL default 3";
                TB.Add(SQL);
                SQL = @" alter TABLE nf_entrada ADD tipo_emitente varchar(1) NOT NULL default '1'";
                TB.Add(SQL);
                SQL = @" alter TABLE pre_venda ADD entrega_telefone varchar(50) NULL ";
                TB.Add(SQL);
                SQL = @" alter TABLE pre_venda ADD entrega_email varchar(80) NULL ";
                TB.Add(SQL);
                SQL = @" alter TABLE entrega ADD tipo_entrega int NOT NULL default 2 ";
                TB.Add(SQL);
                // Links products to impressora ids with a cascade from produto. Only the IDENTITY
                // id is unique, so a product can appear with several printers.
                SQL = @"   CREATE TABLE [dbo].[produto_impressora](
                       [produto_impressora_id] [int] IDENTITY(1,1) NOT NULL ,
                       [produto_id] [int] NOT NULL ,
                       [impressora_id] [int] NOT NULL,
 CONSTRAINT [PK_produto_impressora] PRIMARY KEY CLUSTERED 
(
	[produto_impressora_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]
) ON[PRIMARY] ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[produto_impressora]  WITH CHECK ADD CONSTRAINT [FK_produto_impressora] FOREIGN KEY([produto_id])
 REFERENCES [dbo].[produto] ([produto_id])
  ON UPDATE CASCADE
  ON DELETE CASCADE ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[produto_impressora2]  WITH CHECK ADD CONSTRAINT [FK_produto_impressora2] FOREIGN KEY([impressora_id])
 REFERENCES [dbo].[impressora] ([impressora_id])
  ON UPDATE CASCADE
  ON DELETE CASCADE ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[produto_impressora] CHECK CONSTRAINT [FK_produto_impressora] ";
                TB.Add(SQL);
                SQL = @" alter TABLE produto ADD produto_pizza varchar(1) NOT NULL default 'N'";
                TB.Add(SQL);
                SQL = @" alter TABLE produto ADD paga_comissao_guia varchar(1) NOT NULL default 'N'";
                TB.Add(SQL);
                // Dropping these keys lets pessoa and produto rows exist without a matching
                // empresa row. Once the keys are gone, later runs log an error here.
                SQL = @" ALTER TABLE [dbo].[pessoa] DROP CONSTRAINT [FK_pessoa_empresa] ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[produto] DROP CONSTRAINT [FK_produto_empresa] ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE orcamento ALTER COLUMN observacao varchar(1000) null";
                TB.Add(SQL);
                // nao_atualiza_preco_custo is nullable with default 'N'. The recount cost and the
                // two caixa_turnos totals are NOT NULL DECIMAL(18,6) and give existing rows 0.
                SQL = @" ALTER TABLE nf_entrada ADD nao_atualiza_preco_custo varchar(1) default 'N'";
                TB.Add(SQL);
                SQL = @" ALTER TABLE produto_recontagem_estoque ADD preco_custo [decimal](18, 6) NOT NULL DEFAULT((0.0000))";
                TB.Add(SQL);
                SQL = @" ALTER TABLE produto ADD nome_localizacao_migra varchar(100) default ''";
                TB.Add(SQL);
                SQL = @" ALTER TABLE caixa_turnos ADD total_caixa [decimal](18, 6) NOT NULL DEFAULT((0.0000))";
                TB.Add(SQL);
                SQL = @" ALTER TABLE caixa_turnos ADD total_conferido [decimal](18, 6) NOT NULL DEFAULT((0.0000))";
                TB.Add(SQL);
                // A column with a bound default cannot be dropped, so three possible default names
                // on TESTE are dropped in turn before the DROP COLUMN. A column carries one
                // default at most, so at least two of these drops fail and are logged.
                SQL = @"  ALTER TABLE [dbo].[nf_saida_itens]   DROP CONSTRAINT [DF__nf_saida___TESTE__1D036347] ";
                TB.Add(SQL);
                SQL = @"  ALTER TABLE [dbo].[nf_saida_itens] DROP CONSTRAINT [DF__nf_saida___TESTE__67001F3A]";
                TB.Add(SQL);
                SQL = @"  ALTER TABLE [dbo].[nf_saida_itens] DROP CONSTRAINT [DF__nf_saida___TESTE__2D9CB955]";
                TB.Add(SQL);
                SQL = @"  ALTER TABLE nf_saida_itens DROP COLUMN TESTE ";
                TB.Add(SQL);
                // FCP-ST base, amount and rate on items, plus the invoice total, are NOT NULL with
                // default 0, so existing rows take 0.
                SQL = @" ALTER TABLE nf_saida_itens ADD base_FCP_ST [decimal](18, 4) NOT NULL DEFAULT((0.0000))";
                TB.Add(SQL);
                SQL = @" ALTER TABLE nf_saida_itens ADD valor_FCP_ST [decimal](18, 4) NOT NULL DEFAULT((0.0000))";
                TB.Add(SQL);
                SQL = @" ALTER TABLE nf_saida_itens ADD aliquota_FCP_ST [decimal](18, 4) NOT NULL DEFAULT((0.0000))";
                TB.Add(SQL);
                SQL = @" ALTER TABLE nf_saida ADD valor_FCP_ST [decimal](18, 4) NOT NULL DEFAULT((0.0000))";
                TB.Add(SQL);
                SQL = @" ALTER TABLE caixa_movimento ADD pagamento_id int NULL ";
                TB.Add(SQL);
                // Only nome_agenda_telefonica is required. The email column is added afterwards as
                // nullable.
                SQL = @" CREATE TABLE [dbo].[agenda_telefonica](
		[agenda_telefonica_id] [int] IDENTITY(1,1) NOT NULL,
		[nome_agenda_telefonica] [varchar](150)  not NULL,
		[telefone_comercial]  [varchar](60)  NULL,
		[telefone_residencial]  [varchar](60)  NULL,
		[telefone_celular]  [varchar](60)  NULL,
		[whatsapp]  [varchar](100)  NULL, 			
  CONSTRAINT [PK_agenda_telefonica] PRIMARY KEY CLUSTERED 
(
	[agenda_telefonica_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 100) ON[PRIMARY]
) ON[PRIMARY] ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE agenda_telefonica ADD email varchar(200) null";
                TB.Add(SQL);
                // Indexes nf_entrada_itens by CFOP. SK04 and SK05 below index nf_saida_itens by
                // CFOP and by produto_id in the same way.
                SQL = @" CREATE NONCLUSTERED INDEX [SK03_nf_entrada_itens] ON [dbo].[nf_entrada_itens]
                         (
	                         [CFOP] ASC
                         )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 90) ";
                TB.Add(SQL);
                SQL = @" CREATE NONCLUSTERED INDEX [SK04_nf_saida_itens] ON [dbo].[nf_saida_itens]
                         (
	                         [CFOP] ASC
                         )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 90) ";
                TB.Add(SQL);
                SQL = @" CREATE NONCLUSTERED INDEX [SK05_nf_saida_itens] ON [dbo].[nf_saida_itens]
                         (
	                         [produto_id] ASC
                         )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 90) ";
                TB.Add(SQL);
                // Keyed on cst_pis_cofins, with nf_saida_id, valor_desconto and valor_total stored
                // at leaf level. A query filtering on that code and reading only these columns is
                // answered from the index alone. SK07 does the same for cod_natureza_receita.
                SQL = @" CREATE NONCLUSTERED INDEX [SK06_nf_saida_itens] 
                    ON [dbo].[nf_saida_itens] ([cst_pis_cofins])
                    INCLUDE ([nf_saida_id],[valor_desconto],[valor_total]) ";
                TB.Add(SQL);
                SQL = @" CREATE NONCLUSTERED INDEX [SK07_nf_saida_itens] 
                    ON [dbo].[nf_saida_itens] ([cod_natureza_receita])
                    INCLUDE ([nf_saida_id],[valor_desconto],[valor_total]) ";
                TB.Add(SQL);
                // The header here takes a supplied id with no IDENTITY. Detail, conditions,
                // benefits and item tables follow, each cascading from its parent, so deleting a
                // header removes its whole tree. codigo_barra is indexed on both item tables.
                SQL = @" CREATE TABLE [dbo].[scantech_promocao](	[scantech_promocao_id] [int] NOT NULL,
	[titulo] varchar(100) NOT NULL,
	[descripcion] varchar(200) NOT NULL, 
	[tipo] varchar(100) NOT NULL, 
	[vigencia_desde] [datetime] NULL , 
	[vigencia_hasta] [datetime] NULL , 
	[limite_promociones_por_ticket] [int] NULL default 0 ,		
	[autor] varchar(200) NOT NULL,
 CONSTRAINT [PK_scantech_promocao] PRIMARY KEY CLUSTERED 
(
	[scantech_promocao_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]
) ON[PRIMARY] ";
                TB.Add(SQL);
                SQL = @" CREATE TABLE [dbo].[scantech_promocao_detalhe](	[scantech_promocao_detalhe_id] [int] IDENTITY(1,1)  NOT NULL,
	[scantech_promocao_id] [int] NOT NULL, 
	[precio] [decimal](18, 4) NULL DEFAULT((0.0000)),
	[descuento] [decimal](18, 4) NULL DEFAULT((0.0000)),
	[paga] [int] NULL DEFAULT 0,
 CONSTRAINT [PK_scantech_promocao_detalhe] PRIMARY KEY CLUSTERED 
(
	[scantech_promocao_detalhe_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]
) ON[PRIMARY] ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[scantech_promocao_detalhe]  WITH CHECK ADD CONSTRAINT [FK_scantech_promocao_detalhe] FOREIGN KEY([scantech_promocao_id])
REFERENCES [dbo].[scantech_promocao] ([scantech_promocao_id])
ON UPDATE CASCADE
ON DELETE CASCADE ";
                TB.Add(SQL);
                SQL = @" CREATE TABLE [dbo].[scantech_promocao_detalhe_condicoes](	[scantech_promocao_detalhe_condicoes_id] [int] IDENTITY(1,1)  NOT NULL,
	[scantech_promocao_detalhe_id] [int] NOT NULL, 	
	[cantidad] [int] NULL DEFAULT 0,	
 CONSTRAINT [PK_scantech_promocao_detalhe_condicoes] PRIMARY KEY CLUSTERED 
(
	[scantech_promocao_detalhe_condicoes_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]
) ON[PRIMARY] ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[scantech_promocao_detalhe_condicoes]  WITH CHECK ADD CONSTRAINT [FK_scantech_promocao_detalhe_condicoes] FOREIGN KEY([scantech_promocao_detalhe_id])
                        REFERENCES [dbo].[scantech_promocao_detalhe] ([scantech_promocao_detalhe_id])
                        ON UPDATE CASCADE
                        ON DELETE CASCADE ";
                TB.Add(SQL);
                SQL = @" CREATE TABLE [dbo].[scantech_promocao_detalhe_condicoes_itens](	[scantech_promocao_detalhe_condicoes_itens_id] [int] IDENTITY(1,1)  NOT NULL,
	[scantech_promocao_detalhe_condicoes_id] [int] NOT NULL, 		
	[codigo_barra] varchar(14) NOT NULL, 
	[descricao] varchar(200) NOT NULL,	
 CONSTRAINT [PK_scantech_promocao_detalhe_condicoes_itens] PRIMARY KEY CLUSTERED 
(
	[scantech_promocao_detalhe_condicoes_itens_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]
) ON[PRIMARY] ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[scantech_promocao_detalhe_condicoes_itens]  WITH CHECK ADD CONSTRAINT [FK_scantech_promocao_detalhe_condicoes_itens] FOREIGN KEY([scantech_promocao_detalhe_condicoes_id])
                        REFERENCES [dbo].[scantech_promocao_detalhe_condicoes] ([scantech_promocao_detalhe_condicoes_id])
                        ON UPDATE CASCADE
                        ON DELETE CASCADE ";
                TB.Add(SQL);
                SQL = @" CREATE NONCLUSTERED INDEX [SK03_scantech_promocao_detalhe_condicoes_itens] ON [dbo].[scantech_promocao_detalhe_condicoes_itens]
                         (
	                         [codigo_barra] ASC
                         )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 90)";
                TB.Add(SQL);
                SQL = @" CREATE TABLE [dbo].[scantech_promocao_detalhe_beneficios](	[scantech_promocao_detalhe_beneficios_id] [int] IDENTITY(1,1)  NOT NULL,
	[scantech_promocao_detalhe_id] [int] NOT NULL, 	
	[cantidad] [int] NULL DEFAULT 0,	
 CONSTRAINT [PK_scantech_promocao_detalhe_beneficios] PRIMARY KEY CLUSTERED 
(
	[scantech_promocao_detalhe_beneficios_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]
) ON[PRIMARY] ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[scantech_promocao_detalhe_beneficios]  WITH CHECK ADD CONSTRAINT [FK_scantech_promocao_detalhe_beneficios] FOREIGN KEY([scantech_promocao_detalhe_id])
                        REFERENCES [dbo].[scantech_promocao_detalhe] ([scantech_promocao_detalhe_id])
                        ON UPDATE CASCADE
                        ON DELETE CASCADE ";
                TB.Add(SQL);
                SQL = @" CREATE TABLE [dbo].[scantech_promocao_detalhe_beneficios_itens](	[scantech_promocao_detalhe_beneficios_itens_id] [int] IDENTITY(1,1)  NOT NULL,
	[scantech_promocao_detalhe_beneficios_id] [int] NOT NULL, 		
	[codigo_barra] varchar(14) NOT NULL, 
	[descricao] varchar(200) NOT NULL,	
 CONSTRAINT [PK_scantech_promocao_detalhe_beneficios_itens] PRIMARY KEY CLUSTERED 
(
	[scantech_promocao_detalhe_beneficios_itens_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]
) ON[PRIMARY] ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[scantech_promocao_detalhe_beneficios_itens]  WITH CHECK ADD CONSTRAINT [FK_scantech_promocao_detalhe_beneficios_itens] FOREIGN KEY([scantech_promocao_detalhe_beneficios_id])
                        REFERENCES [dbo].[scantech_promocao_detalhe_beneficios] ([scantech_promocao_detalhe_beneficios_id])
                        ON UPDATE CASCADE
                        ON DELETE CASCADE ";
                TB.Add(SQL);
                SQL = @" CREATE NONCLUSTERED INDEX [SK03_scantech_promocao_detalhe_beneficios_itens] ON [dbo].[scantech_promocao_detalhe_beneficios_itens]
                         (
	                         [codigo_barra] ASC
                         )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 90)";
                TB.Add(SQL);
                // Three status flags on nf_saida and one on caixa_turnos are NOT NULL with default
                // 'N', so every existing row starts at 'N'.
                SQL = @"ALTER TABLE nf_saida add status_envio_scantech varchar(1) NOT NULL DEFAULT  'N'";
                TB.Add(SQL);
                SQL = @"ALTER TABLE nf_saida add status_envio_canc_scantech varchar(1) NOT NULL DEFAULT  'N'";
                TB.Add(SQL);
                SQL = @"ALTER TABLE nf_saida add promocao_scantech varchar(1) NOT NULL DEFAULT  'N'";
                TB.Add(SQL);
                SQL = @"ALTER TABLE caixa_turnos add status_envio_scantech varchar(1) NOT NULL DEFAULT  'N'";
                TB.Add(SQL);
                // tipo_desconto_por_quantidade defaults to 'M' and the limit to 0.0000. Both are
                // NOT NULL, so all existing products receive them.
                SQL = @"ALTER TABLE produto add tipo_desconto_por_quantidade varchar(1) NOT NULL DEFAULT  'M'";
                TB.Add(SQL);
                SQL = @"ALTER TABLE produto add quantidade_limite_desconto_por_quantidade [decimal](18, 4) NOT NULL DEFAULT((0.0000))";
                TB.Add(SQL);
                SQL = @"ALTER TABLE scantech_promocao  add ativo varchar(1) NOT NULL DEFAULT  'S'";
                TB.Add(SQL);
                SQL = @"ALTER TABLE auditoria add estacao varchar(80) NULL ";
                TB.Add(SQL);
                SQL = @"ALTER TABLE auditoria add sincronizado varchar(1) NOT NULL DEFAULT 'N'";
                TB.Add(SQL);
                SQL = @" CREATE NONCLUSTERED INDEX [SK03_nf_entrada_itens] ON [dbo].[nf_entrada_itens]
                         (
	                         [produto_id], [unidademedida_id] ASC
                         )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 90)";
                TB.Add(SQL);
                SQL = @"ALTER TABLE produto_tributacao add reducao_base_calculo [decimal](18, 4) NOT NULL DEFAULT((0.0000))";
                TB.Add(SQL);
                SQL = @"ALTER TABLE aliquota_ecf add reducao_base_calculo [decimal](18, 4) NOT NULL DEFAULT((0.0000))";
                TB.Add(SQL);
                SQL = @"ALTER TABLE empresa  add inativa varchar(1) NOT NULL DEFAULT  'N'";
                TB.Add(SQL);
                SQL = @"ALTER TABLE config_backup  add caminho_servidor varchar(300) NOT NULL DEFAULT  ''";
                TB.Add(SQL);
                // Three NOT NULL text slots of up to 18 characters, set to '' on every existing
                // company.
                SQL = @"ALTER TABLE empresa  add cnpj_autorizado1 varchar(18) NOT NULL DEFAULT  ''";
                TB.Add(SQL);
                SQL = @"ALTER TABLE empresa  add cnpj_autorizado2 varchar(18) NOT NULL DEFAULT  ''";
                TB.Add(SQL);
                SQL = @"ALTER TABLE empresa  add cnpj_autorizado3 varchar(18) NOT NULL DEFAULT  ''";
                TB.Add(SQL);
                SQL = @"ALTER TABLE pre_venda add operacao_presencial varchar(1) NOT NULL DEFAULT  'N'";
                TB.Add(SQL);
                // The cotacao header has supplier and product children, both cascading from it.
                // Prices sit in cotacao_fornecedor_produto, which cascades from
                // cotacao_fornecedor. Deleting a cotacao therefore removes its suppliers, products
                // and prices.
                SQL = @" CREATE TABLE [dbo].[cotacao](
	[cotacao_id] [int] IDENTITY(1,1) NOT NULL,
	[data_cadastro] [smalldatetime] NULL DEFAULT(getdate()),
	[usuario_cadastro_id] [int] NULL,
	[empresa_id] [int] NULL,
 CONSTRAINT [PK_cotacao] PRIMARY KEY CLUSTERED 
(
	[cotacao_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]
) ON[PRIMARY] ";
                TB.Add(SQL);
                SQL = @" CREATE TABLE [dbo].[cotacao_fornecedor](	[cotacao_fornecedor_id] [int] IDENTITY(1,1)  NOT NULL,
	[cotacao_id] [int] NOT NULL,
	[fornecedor_id] [int] NOT NULL,
 CONSTRAINT [PK_cotacao_fornecedor] PRIMARY KEY CLUSTERED 
(
	[cotacao_fornecedor_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]
) ON[PRIMARY] ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[cotacao_fornecedor]  WITH CHECK ADD CONSTRAINT [FK_cotacao_fornecedor] FOREIGN KEY([cotacao_id])
REFERENCES [dbo].[cotacao] ([cotacao_id])
ON UPDATE CASCADE
ON DELETE CASCADE ";
                TB.Add(SQL);
                SQL = @" CREATE TABLE [dbo].[cotacao_produto](	[cotacao_produto_id] [int] IDENTITY(1,1)  NOT NULL,
	[cotacao_id] [int] NOT NULL,
	[produto_id] [int] NOT NULL,
	[quantidade] [decimal](18, 4) NULL DEFAULT((0.0000)),
 CONSTRAINT [PK_cotacao_produto] PRIMARY KEY CLUSTERED 
(
	[cotacao_produto_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]
) ON[PRIMARY] ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[cotacao_produto]  WITH CHECK ADD CONSTRAINT [FK_cotacao_produto] FOREIGN KEY([cotacao_id])
REFERENCES [dbo].[cotacao] ([cotacao_id])
ON UPDATE CASCADE
ON DELETE CASCADE ";
                TB.Add(SQL);
                SQL = @" CREATE TABLE [dbo].[cotacao_fornecedor_produto](	[cotacao_fornecedor_produto_id] [int] IDENTITY(1,1)  NOT NULL,
	[cotacao_fornecedor_id] [int] NOT NULL,
	[produto_id] [int] NOT NULL,
	[preco_custo] [decimal](18, 4) NULL DEFAULT((0.0000)),
 CONSTRAINT [PK_cotacao_fornecedor_produto] PRIMARY KEY CLUSTERED 
(
	[cotacao_fornecedor_produto_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]
) ON[PRIMARY] ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[cotacao_fornecedor_produto]  WITH CHECK ADD CONSTRAINT [FK_cotacao_fornecedor_produto] FOREIGN KEY([cotacao_fornecedor_id])
REFERENCES [dbo].[cotacao_fornecedor] ([cotacao_fornecedor_id])
ON UPDATE CASCADE
ON DELETE CASCADE ";
                TB.Add(SQL);
                SQL = @" alter TABLE nf_saida_itens add custo_final decimal(18,4) null DEFAULT 0";
                TB.Add(SQL);
                SQL = @" alter TABLE cotacao add empresa_id int null DEFAULT 0";
                TB.Add(SQL);
                // Added WITH CHECK and no cascade. The key is rejected if any conta_pagar_receber
                // row points at a missing person. Afterwards, a person who has entries there
                // cannot be deleted.
                SQL = @" ALTER TABLE [dbo].[conta_pagar_receber] WITH CHECK ADD CONSTRAINT [FK_conta_pagar_receber_pessoa2] FOREIGN KEY([pessoa_id])
REFERENCES [dbo].[pessoa]    ([pessoa_id]) ";
                TB.Add(SQL);
                // consulta_sql_texto is varchar(max) and NOT NULL. Rows are identified only by the
                // IDENTITY id, so two queries may share a name.
                SQL = @" CREATE TABLE [dbo].[consulta_sql](	[consulta_sql_id] [int] IDENTITY(1,1) NOT NULL,	
	[consulta_sql_nome] [varchar](150) NOT NULL,	
	[consulta_sql_texto] [varchar](max) NOT NULL,	
	[consulta_sql_tipo] [varchar](1) NOT NULL,	
	[data_cadastro] [smalldatetime] NULL DEFAULT(getdate()),	
	[usuario_cadastro_id] [int] NULL,	
	[empresa_id] [int] NULL,
 CONSTRAINT [PK_consulta_sql] PRIMARY KEY CLUSTERED 
(
	[consulta_sql_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]
) ON[PRIMARY] ";
                TB.Add(SQL);
                SQL = @" alter TABLE nf_saida add nota_devolvida  varchar(1) NOT NULL DEFAULT 'N'";
                TB.Add(SQL);
                SQL = @" alter TABLE conta_bancaria add carteira varchar(3)  NULL DEFAULT ''";
                TB.Add(SQL);
                SQL = @" alter TABLE conta_bancaria add variacao_carteira varchar(3)  NULL DEFAULT ''";
                TB.Add(SQL);
                // NOT NULL DEFAULT '5102' writes that value into every existing aliquota_ecf row.
                SQL = @" alter TABLE aliquota_ecf add cfop_venda_nfe varchar(4)  NOT NULL DEFAULT '5102'";
                TB.Add(SQL);
                SQL = @" alter TABLE nf_saida_itens add orig_N11 varchar(1)  NULL DEFAULT '0'";
                TB.Add(SQL);
                SQL = @" alter TABLE nf_saida_manifesto_documento add produto_id int  NULL ";
                TB.Add(SQL);
                SQL = @" alter TABLE nf_saida_manifesto_documento add tipo_carga int  NULL ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE subgrupo ADD margem_minima DECIMAL (15,2)  NOT NULL default '0.00' ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE subgrupo ADD margem_maxima DECIMAL (15,2)  NOT NULL default '0.00' ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE subgrupo ADD margem_padrao DECIMAL (15,2)  NOT NULL default '0.00' ";
                TB.Add(SQL);
                SQL = @"ALTER TABLE produto add produto_notavel varchar(1) NOT NULL DEFAULT  'N'";
                TB.Add(SQL);
                SQL = @"ALTER TABLE produto_validade add item_id INT NULL ";
                TB.Add(SQL);
                SQL = @"ALTER TABLE produto_validade add lote  varchar(20)  NULL DEFAULT  '' ";
                TB.Add(SQL);
                SQL = @"ALTER TABLE produto_validade add local_estoque_id  int  NULL   ";
                TB.Add(SQL);
                SQL = @"ALTER TABLE produto_validade add empresa_id  int  NULL   ";
                TB.Add(SQL);
                SQL = @"ALTER TABLE produto_validade add consolidado  varchar(1) NOT NULL DEFAULT  'N'   ";
                TB.Add(SQL);
                SQL = @"ALTER TABLE transferencia_itens add data_validade  date NULL    ";
                TB.Add(SQL);
                // The pair leaves departamento_id nullable but first fills existing products with
                // 1. The NOT NULL DEFAULT on ADD writes 1 into each existing row. The ALTER COLUMN
                // then relaxes the column to NULL, keeping those values and the default.
                SQL = @"ALTER TABLE produto add departamento_id  int  NOT NULL  DEFAULT 1   ";
                TB.Add(SQL);
                SQL = @" alter TABLE produto alter column departamento_id  int NULL  ";
                TB.Add(SQL);
                SQL = @"  ALTER TABLE nf_saida_manifesto_documento_carregamento ADD cep varchar(10) NULL   ";
                TB.Add(SQL);
                SQL = @"  ALTER TABLE nf_saida_manifesto_documento_descarregamento ADD cep varchar(10) NULL   ";
                TB.Add(SQL);
                SQL = @" alter TABLE  associar_produto_temp alter column produto_id_referencia varchar(60)  null ";
                TB.Add(SQL);
                SQL = @" alter TABLE  nf_entrada_itens alter column ref_fornecedor varchar(60)  null ";
                TB.Add(SQL);
                SQL = @" alter TABLE  nf_saida_xml add xml_arquivado varchar(1)  not null DEFAULT 'N' ";
                TB.Add(SQL);
                SQL = @"ALTER TABLE auditoria add empresa_id int NULL ";
                TB.Add(SQL);
                SQL = @" alter TABLE  nf_saida add data_alteracao_status_sefaz smalldatetime null  ";
                TB.Add(SQL);
                // nf_saida_documentos_referenciados has no primary key and no key to nf_saida.
                // nf_saida_id defaults to 0, nNF defaults to 0 and every text column defaults to
                // ''.
                SQL = @" CREATE TABLE [dbo].[nf_saida_documentos_referenciados](
[nf_saida_documentos_referenciados_id][int] IDENTITY(1, 1) NOT NULL,
 [nf_saida_id] [int] NOT NULL DEFAULT((0)), 	[nREF] [varchar](50) NULL DEFAULT(''),
 [mod] [varchar](2) NULL DEFAULT(''),
 [nECF] [varchar](20) NULL DEFAULT(''),
 [nCOO] [varchar](20) NULL DEFAULT(''),
 [refNFe] [varchar](50) NULL DEFAULT(''),
 [AAMM] [varchar](4) NULL DEFAULT(''),
 [CNPJ] [varchar](18) NULL DEFAULT(''),
 [serie] [varchar](5) NULL DEFAULT(''),
 [nNF] [int] NULL DEFAULT((0))
 ) ON[PRIMARY] ";
                TB.Add(SQL);
                SQL = @"ALTER TABLE [dbo].[nf_saida_documentos_referenciados] ADD [uf] [varchar](2) NULL";
                TB.Add(SQL);
                // Unique across numero_nota, serie, modelo and empresa_id, so a number may repeat
                // across companies but not within one. It is rejected while any duplicate exists.
                // The INCLUDE columns let lookups by these keys read chavenfe, valor_nf and
                // data_emissao from the index. The DROP INDEX that follows runs whether or not
                // this CREATE succeeded.
                SQL = @" CREATE UNIQUE INDEX [idx_nf_saida_modelo_serie_numero_empresa] ON [dbo].[nf_saida]
 (
[numero_nota] ASC,
[serie] ASC,
[modelo] ASC,
[empresa_id] ASC
)
 INCLUDE 
 (
[chavenfe],
 [valor_nf],
 [data_emissao]) WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 95) ";
                TB.Add(SQL);
                SQL = @" DROP INDEX [idx_nf_saida_modelo_serie_numero] ON [dbo].[nf_saida] ";
                TB.Add(SQL);
                SQL = @" CREATE TABLE [dbo].[tarefa_executada](	
	[tarefa_executada_id] [int] IDENTITY(1,1) NOT NULL,
	[tarefa_executada_nome] [varchar](150) NOT NULL,
	[nome_estacao] [varchar](200) NOT NULL,
	[data_cadastro] [smalldatetime] NULL DEFAULT(getdate()),
	[empresa_id] [int] NULL,
 CONSTRAINT [PK_tarefa_executada] PRIMARY KEY CLUSTERED 
(
	[tarefa_executada_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]
) ON[PRIMARY] ";
                TB.Add(SQL);
                // sigla_saida is set NOT NULL at three characters here. A later ALTER COLUMN in
                // this list makes it nullable again, and the last one run wins.
                SQL = @" alter TABLE unidade_medida alter column sigla_saida varchar(3) not null ";
                TB.Add(SQL);
                // Limits produto_tributacao to one row per product. The server rejects it if any
                // product already has two.
                SQL = @" ALTER TABLE produto_tributacao ADD CONSTRAINT AK_produto_id UNIQUE(produto_id) ";
                TB.Add(SQL);
                // Drops two nf_saida columns in one statement, discarding their text. If either
                // column is missing, the whole statement fails and neither is dropped.
                SQL = @" alter table nf_saida drop column xml_retorno, xml_envio ";
                TB.Add(SQL);
                SQL = @" alter TABLE promocao add empresa_id  int NOT NULL DEFAULT 1 ";
                TB.Add(SQL);
                // Called at once rather than queued, so it runs during list building, before any
                // statement here executes and before the key right below is attempted. An
                // exception from it is not caught in this method and would end the call before the
                // loop runs any statement.
                ValidaUnidadeMedidaProduto();
                // WITH CHECK validates every product's unidade_medida_id against unidade_medida. A
                // single product with an unmatched id makes the key fail and be logged.
                SQL = @" ALTER TABLE [dbo].[produto]    WITH CHECK ADD CONSTRAINT [FK_produto_unidade_medida] FOREIGN KEY([unidade_medida_id])
  REFERENCES [dbo].[unidade_medida] ([unidade_medida_id]) ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE conta_bancaria ADD digito_agencia VARCHAR(4) NULL ";
                TB.Add(SQL);
                // Each of these five tables is limited to one row per pessoa_id. A table already
                // holding two rows for a person rejects its constraint, while the others are
                // unaffected because each statement runs on its own.
                SQL = @" ALTER TABLE pessoa_contato ADD CONSTRAINT AK_pessoa_contato_pessoa_id UNIQUE(pessoa_id) ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE pessoa_endereco ADD CONSTRAINT AK_pessoa_endereco_pessoa_id UNIQUE(pessoa_id) ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE pessoa_documento ADD CONSTRAINT AK_pessoa_documento_pessoa_id UNIQUE(pessoa_id) ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE pessoa_informacao ADD CONSTRAINT AK_pessoa_informacao_pessoa_id UNIQUE(pessoa_id) ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE pessoa_venda ADD CONSTRAINT AK_pessoa_venda_pessoa_id UNIQUE(pessoa_id) ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE pessoa_dado_bancario alter column conta_bancaria varchar (40) null ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE nf_saida_itens alter column  preco_venda DECIMAL (18, 6) ";
                TB.Add(SQL);
                // Drops the unique constraint and a named index on pessoa_dado_bancario, so a
                // person may then have several rows there. Each statement is logged as failed once
                // its object is gone.
                SQL = @" ALTER TABLE [dbo].[pessoa_dado_bancario] DROP CONSTRAINT [AK_pessoa_dado_bancario_pessoa_id]";
                TB.Add(SQL);
                SQL = @" DROP INDEX [NonClusteredIndex-20180523-081812] ON [dbo].[pessoa_dado_bancario]";
                TB.Add(SQL);
                // Three nullable columns on caixa_movimento hold numero_nota, serie and modelo,
                // with no defaults.
                SQL = @" alter TABLE caixa_movimento add numero_nota int NULL ";
                TB.Add(SQL);
                SQL = @" alter TABLE caixa_movimento add serie varchar (5) null ";
                TB.Add(SQL);
                SQL = @" alter TABLE caixa_movimento add modelo varchar (2) null ";
                TB.Add(SQL);
                SQL = @" alter TABLE pessoa_cartao_fidelidade add data_cadastro smalldatetime NULL  DEFAULT(getdate())";
                TB.Add(SQL);
                SQL = @" alter TABLE nf_saida_itens add data_cadastro smalldatetime NULL  DEFAULT(getdate())";
                TB.Add(SQL);
                // The unique pair of local_estoque_id and produto_id allows one stock row per
                // product per location. The server rejects it while any duplicate pair exists.
                SQL = @" ALTER TABLE produto_estoque ADD CONSTRAINT AK_produto_estoque_local_estoque_produto_id_ UNIQUE(local_estoque_id,produto_id) ";
                TB.Add(SQL);
                SQL = @" alter TABLE nf_saida_itens add numero_pedido varchar (20) null";
                TB.Add(SQL);
                SQL = @" alter TABLE pessoa_venda add permitir_venda_limite_ultrapassado varchar (1) DEFAULT 'N'";
                TB.Add(SQL);
                // The primary key on pessoa_representante is dropped. The IDENTITY column added
                // next fills each existing row with a generated number, and no new primary key is
                // declared on it here.
                SQL = @" ALTER TABLE [dbo].[pessoa_representante] DROP CONSTRAINT [pk_pessoa_representante_pessoa_id]";
                TB.Add(SQL);
                SQL = @"  ALTER TABLE pessoa_representante ADD pessoa_representante_id[int] IDENTITY(1, 1) NOT NULL ";
                TB.Add(SQL);
                SQL = @"ALTER TABLE entrega_item add nome_motorista varchar(100) NULL ";
                TB.Add(SQL);
                // pessoa_vale_credito and pessoa_cartao_fidelidade get sincronizado, nullable with
                // default 'N', and terminal or payment ids with no default. Existing rows read
                // NULL in all of these.
                SQL = @" alter TABLE pessoa_vale_credito add sincronizado varchar(1)  NULL DEFAULT 'N'";
                TB.Add(SQL);
                SQL = @" alter TABLE pessoa_vale_credito add terminal_id int ";
                TB.Add(SQL);
                SQL = @" alter TABLE pessoa_vale_credito add pagamento_id int ";
                TB.Add(SQL);
                SQL = @" alter TABLE pessoa_cartao_fidelidade add sincronizado varchar(1)  NULL DEFAULT 'N'";
                TB.Add(SQL);
                SQL = @" alter TABLE pessoa_cartao_fidelidade add terminal_id int ";
                TB.Add(SQL);
                SQL = @" alter TABLE terminal add sat_numero_serie varchar(50)  NULL ";
                TB.Add(SQL);
                // The fcp columns are DECIMAL(18,2) on produto_tributacao and DECIMAL(18,4) on
                // items and invoices. All are nullable, with default 0.00 for new rows only.
                SQL = @" ALTER TABLE produto_tributacao add  fcp DECIMAL (18, 2) DEFAULT 0.00 ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE terminal_configuracao add  ip_servidor_tef varchar(100) null ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE nf_saida_itens add  valor_fcp DECIMAL (18, 4) DEFAULT 0.00 ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE nf_saida add  valor_fcp DECIMAL (18, 4) DEFAULT 0.00 ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE pre_venda_item add  produto_id_kit int null ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE pre_venda_item add  quantidade_kit DECIMAL (18, 4) DEFAULT 0.00 ";
                TB.Add(SQL);
                // Keyed by a two-character code rather than IDENTITY, so rows are inserted with
                // explicit codes. forma_pagamento gets a nullable column of the same type that
                // refers to it without a foreign key.
                SQL = @" CREATE TABLE [dbo].[forma_pagamento_nfe](	[forma_pagamento_nfe_id] [varchar](2)  NOT NULL,	
	[nome_forma_pagamento_nfe] [varchar](150) NOT NULL,	
 CONSTRAINT [PK_forma_pagamento_nfe] PRIMARY KEY CLUSTERED 
(
	[forma_pagamento_nfe_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]
) ON[PRIMARY] ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE forma_pagamento add  forma_pagamento_nfe_id varchar(2) null ";
                TB.Add(SQL);

                SQL = @" ALTER TABLE produto ADD data_ultima_carga smalldatetime null ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE pessoa ADD data_ultima_carga smalldatetime null ";
                TB.Add(SQL);
                // Stock is a correlated SUM of quantidade minus quantidade_reservada over empresa
                // 1's locations, and it is NULL when no stock row exists. The date test sits in
                // the join to promocao, so expired promotions leave data_inicial and data_final
                // NULL while the product row and preco_promocao remain. A product in two
                // produtos_promocao rows appears twice. NOLOCK reads may see uncommitted data.
                SQL = @" create view view_quero as  (select p.produto_id as codigo, p.ean_principal as codigo_barra, p.nome_produto as descricao, pc.preco_venda as preco,ppr.preco_promocao, pr.data_inicial, pr.data_final , p.inativo as status_produto,   p.data_ultima_alteracao , (select sum(E2.quantidade - E2.quantidade_reservada) from produto_estoque E2 (NOLOCK)  INNER JOIN local_estoque L2(NOLOCK) ON(L2.local_estoque_id = E2.local_estoqueid)  where p.produto_id = E2.produto_id and L2.empresa_id = 1) as estoque  from produto (nolock)p  inner join produto_custo(nolock) pc on p.produto_id = pc.produto_id  left join produtos_promocao(nolock) ppr on p.produto_id = ppr.produto_id   left JOIN promocao(nolock) pr on ppr.promocao_id = pr.promocao_id and pr.data_final >= GETDATE())  ";
                TB.Add(SQL);
                // Returns products with a stock row at local_estoque_id 0 and a cost row for
                // empresa 1, limited to inativo 'N' and produto_uso 'N'. Inner joins drop products
                // lacking a grupo, cost or stock row. descricao_cor, descricao_tamanho and
                // tabela_preco are always '' and valor_venda_tabela is always 0.00. CREATE VIEW
                // must stand alone in its batch, which holds because each view is its own list
                // entry.
                SQL = @"create view produto_estoque_vw as  (select P.referencia, p.nome_produto as descricao,
                        '' as descricao_cor, '' as descricao_tamanho,
                        p.produto_id as id_produto, p.nome_produto as produto ,
                        p.ean_principal as barras, pc.preco_venda as valor_venda, 
                        pc.preco_venda2 as valor_vendab, pc.preco_venda3 as valor_vendac,
                        g.nome_grupo as grupo, PE.quantidade - PE.quantidade_reservada AS estoque, '' as tabela_preco, 0.00 as valor_venda_tabela
                        from produto P (nolock)
                        inner join grupo g (nolock) on p.grupo_id = g.grupo_id
                        inner join produto_custo pc (nolock) on p.produto_id = pc.produto_id
                        INNER JOIN produto_estoque PE(NOLOCK) ON(PE.produto_id = P.produto_id)
                        INNER JOIN local_estoque LE(NOLOCK) ON(LE.local_estoque_id = PE.local_estoqueid)
                        WHERE PC.empresa_id = 1 and P.produto_uso = 'N' AND P.inativo = 'N' AND LE.local_estoque_id = 0)";
                TB.Add(SQL);

                SQL = @" alter TABLE pessoa_contato alter column telefone_comercial varchar(50)  null ";
                TB.Add(SQL);
                // Both produto keys are added WITH CHECK, then re-enabled. A product whose
                // secao_id or produto_localizacao_id has no match blocks its key.
                SQL = @" ALTER TABLE [dbo].[produto]  WITH CHECK ADD CONSTRAINT [FK_produto_secao] FOREIGN KEY([secao_id])
REFERENCES [dbo].[secao] ([secao_id]) ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[produto] CHECK CONSTRAINT [FK_produto_secao] ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[produto]  WITH CHECK ADD CONSTRAINT [FK_produto_produto_localizacao] FOREIGN KEY([produto_localizacao_id])
REFERENCES [dbo].[produto_localizacao] ([produto_localizacao_id]) ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[produto] CHECK CONSTRAINT [FK_produto_produto_localizacao] ";
                TB.Add(SQL);
                SQL = @" alter TABLE empresa alter column website varchar(300) null ";
                TB.Add(SQL);
                // Both devolucao keys to nf_saida are added WITH CHECK, and the destination key is
                // dropped straight after. After a run where all three statements succeed, only the
                // origin invoice is enforced.
                SQL = @" ALTER TABLE [dbo].[devolucao]  WITH CHECK ADD CONSTRAINT [FK_devolucao_nf_saida1] FOREIGN KEY([nf_saida_id_origem])
REFERENCES [dbo].[nf_saida] ([nf_saida_id]) ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[devolucao]  WITH CHECK ADD CONSTRAINT [FK_devolucao_nf_saida2] FOREIGN KEY([nf_saida_id_destino])
REFERENCES [dbo].[nf_saida] ([nf_saida_id]) ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[devolucao] DROP CONSTRAINT [FK_devolucao_nf_saida2] ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE produtos_promocao add  quantidade_maxima DECIMAL (18, 4) DEFAULT 0.0000 ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE produtos_promocao add  tipo VARCHAR(1) DEFAULT 'D' ";
                TB.Add(SQL);
                // Nullable with default 99. Existing card brands read NULL, and new ones get 99.
                SQL = @" ALTER TABLE bandeira_cartao add  bandeira_nfe_id int null DEFAULT 99";
                TB.Add(SQL);
                SQL = @" CREATE TABLE [dbo].[bandeira_nfe](
	[bandeira_nfe_id] [int] NOT NULL,
	[nome_bandeira_nfe] [varchar](200) NOT NULL,
 CONSTRAINT [PK_bandeira_nfe] PRIMARY KEY CLUSTERED 
(
	[bandeira_nfe_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]
) ON[PRIMARY] ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE bandeira_cartao ADD [inativa] VARCHAR(1) NOT NULL DEFAULT 'N' ";
                TB.Add(SQL);
                SQL = @" alter TABLE bandeira_cartao alter column percentual DECIMAL(18,4) null ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE nf_saida_itens ADD percentual_diferimento_icms Decimal(18, 4) null";
                TB.Add(SQL);
                SQL = @" ALTER TABLE nf_saida_itens ADD valor_diferimento_icms Decimal(18, 4) null";
                TB.Add(SQL);
                // cbenef and the related desoneracao columns are added to aliquota_ecf, produto
                // and produto_tributacao. All are nullable without defaults, so every existing row
                // reads NULL.
                SQL = @" ALTER TABLE aliquota_ecf ADD cbenef VARCHAR(14) null";
                TB.Add(SQL);
                SQL = @" ALTER TABLE produto ADD cbenef VARCHAR(14) null";
                TB.Add(SQL);
                SQL = @" ALTER TABLE produto ADD cod_ajuste_cbenef VARCHAR(14) null";
                TB.Add(SQL);
                SQL = @" ALTER TABLE produto ADD aliquota_icms_desoneracao Decimal(18, 2) null";
                TB.Add(SQL);
                SQL = @" ALTER TABLE produto ADD motivo_desoneracao VARCHAR(30) null";
                TB.Add(SQL);
                SQL = @" ALTER TABLE produto_tributacao ADD cbenef VARCHAR(14) null";
                TB.Add(SQL);
                SQL = @" ALTER TABLE produto_tributacao ADD cod_ajuste_cbenef VARCHAR(14) null";
                TB.Add(SQL);
                SQL = @" ALTER TABLE produto_tributacao ADD aliquota_icms_desoneracao Decimal(18, 2) null";
                TB.Add(SQL);
                SQL = @" ALTER TABLE produto_tributacao ADD motivo_desoneracao VARCHAR(30) null";
                TB.Add(SQL);
                SQL = @" ALTER TABLE forma_pagamento ADD codigo_adm_mfe_sat VARCHAR(3) null";
                TB.Add(SQL);
                SQL = @" ALTER TABLE  nf_saida_documentos_referenciados ADD ie VARCHAR(20) null ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE  conta_bancaria ADD codigo_transmissao VARCHAR(20) null ";
                TB.Add(SQL);
                // Nullable with default 60, so only accounts inserted afterwards receive 60.
                SQL = @" ALTER TABLE  conta_bancaria ADD baixar_boleto_dias INT  null DEFAULT 60";
                TB.Add(SQL);


                // Widens several text columns. sigla_entrada and sigla_saida on unidade_medida
                // become nullable. ALTER COLUMN on ncm and ibpt keeps NOT NULL, so a NULL value
                // there rejects it.
                SQL = @" ALTER TABLE produto ALTER COLUMN observacao[varchar](5000) null  ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE unidade_medida add descricao_unidade_medida[varchar](80) null  ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE unidade_medida ALTER COLUMN sigla_entrada [varchar](3) null  ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE unidade_medida ALTER COLUMN sigla_saida [varchar](3) null  ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE orcamento add entrega_telefone [varchar](50) null  ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE ncm add vigencia_inicio datetime null  ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE ncm add vigencia_fim datetime null  ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE ncm ALTER COLUMN nome_ncm [varchar](3000) not null  ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE ibpt ALTER COLUMN descricao [varchar](3000) not null  ";
                TB.Add(SQL);

                // empresa_id is added nullable before the unique index on (empresa_id,
                // produto_id), so existing cost rows enter that index with NULL. A unique index
                // treats NULLs as equal, so it is rejected if any product has two cost rows with
                // NULL company.
                SQL = @" ALTER TABLE produto_custo ADD empresa_id int null  ";
                TB.Add(SQL);
                // The same index is dropped under two spellings of its name. At most one of them
                // exists, so at least one DROP is logged as failed.
                SQL = @" DROP INDEX [NonClusteredIndex-20180522-175156] ON [dbo].[produto_custo]";
                TB.Add(SQL);
                SQL = @" DROP INDEX [NonClusteredIndex - 20180522 - 175156] ON [dbo].[produto_custo]";
                TB.Add(SQL);
                SQL = @"CREATE UNIQUE NONCLUSTERED INDEX [idProdutoCusto] ON [dbo].[produto_custo](
  [empresa_id] ASC,[produto_id] ASC)
 WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE produto_custo ADD aliquota_ecf_id int null  ";
                TB.Add(SQL);

                SQL = @" ALTER TABLE produto_custo ADD tipo_piscofins_id int null  ";
                TB.Add(SQL);

                SQL = @" ALTER TABLE produto_custo ADD cst_pis_cofins_entrada varchar(3) null  ";
                TB.Add(SQL);

                SQL = @" ALTER TABLE produto_custo ADD cst_pis_cofins_saida varchar(3) null  ";
                TB.Add(SQL);

                SQL = @" ALTER TABLE produto_custo ADD cod_natureza_receita varchar(10) null  ";
                // ADD then ALTER COLUMN leaves cod_natureza_receita as nullable varchar(10),
                // whether the column was missing or existed with another size.
                TB.Add(SQL);

                SQL = @" ALTER TABLE produto_custo ALTER COLUMN cod_natureza_receita varchar(10) null  ";
                TB.Add(SQL);

                // Two keys on conta_movimentacao without a cascade, so a plano_conta or historico
                // row in use cannot be deleted. WITH CHECK rejects either key while any movement
                // points at a missing row.
                SQL = @" ALTER TABLE [dbo].[conta_movimentacao]  WITH CHECK ADD CONSTRAINT [FK_conta_movimentacao_plano_conta] FOREIGN KEY([plano_conta_id])
                        REFERENCES [dbo].[plano_conta] ([plano_conta_id]) ";
                TB.Add(SQL);

                SQL = @" ALTER TABLE [dbo].[conta_movimentacao]  WITH CHECK ADD CONSTRAINT [FK_conta_movimentacao_historico] FOREIGN KEY([historico_id])
                        REFERENCES [dbo].[historico] ([historico_id]) ";
                TB.Add(SQL);

                SQL = @"ALTER TABLE pagamento add observacao varchar(5000) NULL ";
                TB.Add(SQL);

                SQL = @"ALTER TABLE grupo add foto image NULL ";
                TB.Add(SQL);
                // Each row ties an nf_saida_itens row to a product and a stock location with a
                // quantity and a consolidation flag. The key to nf_saida_itens has no cascade, so
                // an item with rows here cannot be deleted.
                SQL = @"CREATE TABLE [dbo].[nf_saida_itens_producao](
                         [nf_saida_itens_producao_id][int] IDENTITY(1, 1) NOT NULL,
                         [nf_saida_itens_id] [int] NOT NULL,
                         [produto_id] [int] NOT NULL,
                         [local_estoque_id] [int] NOT NULL,
                         [quantidade] [decimal](18, 4) NULL DEFAULT((0.0000)),     
                        [consolida_estoque] [varchar](1) NOT NULL DEFAULT 'N',	

 CONSTRAINT [PK_nf_saida_itens_producao] PRIMARY KEY CLUSTERED
(
	[nf_saida_itens_producao_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]
) ON[PRIMARY] ";
                TB.Add(SQL);
                SQL = @"ALTER TABLE [dbo].[nf_saida_itens_producao]  WITH CHECK ADD CONSTRAINT [FK_nf_saida_itens_producao2] FOREIGN KEY([nf_saida_itens_id])
  REFERENCES [dbo].[nf_saida_itens]([nf_saida_itens_id]) ";
                TB.Add(SQL);
                // Drops nf_saida_item_producao, and later runs log an error here. The one-line
                // ADDs that follow include a local_estoque_id that the CREATE above already
                // defines, so that ADD is rejected on a table created in this run.
                SQL = @" DROP  TABLE [dbo].[nf_saida_item_producao] "; TB.Add(SQL);
                SQL = @" ALTER TABLE produto ADD [baixar_materia_prima_venda] [varchar](1)  null default 'N'"; TB.Add(SQL);
                SQL = @" ALTER TABLE produto ADD [produto_kit_insumos] [varchar](1)  null default 'N'"; TB.Add(SQL);
                // empresa_id and quantidade_pessoas on conta_mesa are nullable with default 1, so
                // existing rows read NULL.
                SQL = @" ALTER TABLE conta_mesa ADD [empresa_id] [int] null default 1"; TB.Add(SQL);
                SQL = @" ALTER TABLE conta_mesa ADD [quantidade_pessoas] [int] null default 1"; TB.Add(SQL);
                SQL = @" ALTER TABLE nf_saida_itens_producao ADD [local_estoque_id] [int] null default 0"; TB.Add(SQL);
                // Holds desc_ant_item, cod_ant_item and a date range per product. The key to
                // produto has no cascade, so a product with rows here cannot be deleted.
                SQL = @"CREATE TABLE [dbo].[registro_0205](
                         [registro_0205_id][int] IDENTITY(1, 1) NOT NULL, 
                         [produto_id] [int] NOT NULL, 
                         [desc_ant_item] [varchar](300)  NULL, 
                         [cod_ant_item] [varchar](14)  NULL,
                         [data_ini] [date]  NULL,
                         [data_fim] [date]  NULL,
                         
CONSTRAINT [PK_registro_0205] PRIMARY KEY CLUSTERED
(
	[registro_0205_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]
) ON[PRIMARY] ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[registro_0205]  WITH CHECK ADD CONSTRAINT [FK_registro_0205] FOREIGN KEY([produto_id])
  REFERENCES [dbo].[produto]([produto_id])";
                TB.Add(SQL);
                // Pairs an operation with a CFOP through two keys without a cascade. The key to
                // cfop(cfop) needs that column to be a primary or unique key there. The direct key
                // from cfop to natureza_operacao is dropped after these are added.
                SQL = @"CREATE TABLE [dbo].[natureza_operacao_cfop](
                         [natureza_operacao_cfop_id][int] IDENTITY(1, 1) NOT NULL, 
                         [natureza_operacao_id] [int] NOT NULL, 
                         [cfop] [varchar](4)  NOT NULL, 
                         
                         
CONSTRAINT [PK_natureza_operacao_cfop] PRIMARY KEY CLUSTERED
(
	[natureza_operacao_cfop_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]
) ON[PRIMARY] ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[natureza_operacao_cfop]  WITH CHECK ADD CONSTRAINT [FK_natureza_operacao_cfop1] FOREIGN KEY([natureza_operacao_id])
  REFERENCES [dbo].[natureza_operacao]([natureza_operacao_id])";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[natureza_operacao_cfop]  WITH CHECK ADD CONSTRAINT [FK_natureza_operacao_cfop2] FOREIGN KEY([cfop])
  REFERENCES [dbo].[cfop]([cfop])";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[cfop] DROP CONSTRAINT [FK_cfop_natureza_operacao] ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[conta_mesa_itens]  ADD lugar varchar(100) null ";
                TB.Add(SQL);
                // Dropped, then re-created under the same name. Constraint names must be unique,
                // so the drop has to come first. The new key points cardapio_id at produto with
                // cascades, so deleting a product removes its cardapio_impressora rows.
                SQL = @" ALTER TABLE[dbo].[cardapio_impressora] DROP CONSTRAINT[FK_cardapio_impressora_cardapio]";
                TB.Add(SQL);
                SQL = @"ALTER TABLE [dbo].[cardapio_impressora]  WITH CHECK ADD CONSTRAINT [FK_cardapio_impressora_cardapio] FOREIGN KEY([cardapio_id])
                REFERENCES [dbo].[produto]([produto_id])
                ON UPDATE CASCADE
                ON DELETE CASCADE";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[cardapio_impressora] CHECK CONSTRAINT [FK_cardapio_impressora_cardapio] ";
                TB.Add(SQL);
                // Drops produto_id from pre_venda_grade and discards its values. A grid row
                // reaches a product only through produto_grade_id.
                SQL = @" ALTER TABLE pre_venda_grade DROP COLUMN produto_id ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[cfop_credito_pis_cofins]  ADD natureza_bc varchar(10) null ";
                TB.Add(SQL);
                SQL = @" alter TABLE  produto add gtin_valido varchar(1)  not null DEFAULT 'N' ";
                TB.Add(SQL);
                SQL = @" alter TABLE producao_item alter column quantidade DECIMAL(18,3) null ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE nf_entrada_itens ADD [margem_lucro1] decimal(18,4) null default 0.0000";
                TB.Add(SQL);

                // grupo, subgrupo and categoria get margem_bruta as nullable DECIMAL(18,4) with
                // default 0. categoria also gets three NOT NULL margin columns that fill existing
                // rows with 0.00.
                SQL = @" ALTER TABLE grupo ADD [margem_bruta] decimal(18,4) null default 0.0000";
                TB.Add(SQL);

                SQL = @" ALTER TABLE subgrupo ADD [margem_bruta] decimal(18,4) null default 0.0000";
                TB.Add(SQL);

                SQL = @" ALTER TABLE categoria ADD [margem_bruta] decimal(18,4) null default 0.0000";
                TB.Add(SQL);
                SQL = @" ALTER TABLE categoria ADD margem_minima DECIMAL (15,2)  NOT NULL default '0.00' ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE categoria ADD margem_maxima DECIMAL (15,2)  NOT NULL default '0.00' ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE categoria ADD margem_padrao DECIMAL (15,2)  NOT NULL default '0.00' ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE manifestacao_nota ADD ciencia_nota varchar(1)  not null DEFAULT 'N' ";
                TB.Add(SQL);
                // motivo, fornecedor, produto, location, date, user and company are all required.
                // The keys to produto, and to pessoa through fornecedor_id, have no cascade, so a
                // product or person with rows here cannot be deleted.
                SQL = @"CREATE TABLE [dbo].[controle_perda](
                         [controle_perda_id][int] IDENTITY(1, 1) NOT NULL, 
                         [motivo_id] [int] NOT NULL,
                         [fornecedor_id] [int] NOT NULL,                                                   
                         [produto_id] [int] NOT NULL,                                                   
                         [quantidade] [decimal](18, 4) NULL DEFAULT((0.0000)), 
                         [local_estoque_id] [int] NOT NULL,
                         [consolida_estoque] [varchar](1) NOT NULL DEFAULT 'N',	
                         [data] [date]  NOT NULL,
                         [observacao] varchar(5000) NULL,

                         [data_cadastro][smalldatetime] NULL DEFAULT(getdate()),
                         [usuario_cadastro_id] [int] NOT NULL,
                         [data_ultima_alteracao][smalldatetime] NULL ,
                         [usuario_alteracao_id] [int]  NULL,

                         [empresa_id] [int] NOT NULL,

CONSTRAINT [PK_controle_perda] PRIMARY KEY CLUSTERED
(
	[controle_perda_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]
) ON[PRIMARY] ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[controle_perda]  WITH CHECK ADD CONSTRAINT [FK_controle_perda1] FOREIGN KEY([produto_id])
                        REFERENCES [dbo].[produto]([produto_id]) ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[controle_perda]  WITH CHECK ADD CONSTRAINT [FK_controle_perda2] FOREIGN KEY([fornecedor_id])
                        REFERENCES [dbo].[pessoa]([pessoa_id]) ";
                TB.Add(SQL);
                // WITH CHECK is rejected while any caixa_forma_pagamentos row points at a missing
                // caixa_movimento.
                SQL = @" ALTER TABLE [dbo].[caixa_forma_pagamentos]  WITH CHECK ADD CONSTRAINT [FK_caixa_movimento_caixa_forma_pagamentos] FOREIGN KEY([caixa_movimento_id])
                        REFERENCES [dbo].[caixa_movimento] ([caixa_movimento_id]) ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE pessoa_vale_credito ADD[observacao] varchar(5000) NULL ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE terminal ADD data_hora_ultimo_login smalldatetime null  ";
                TB.Add(SQL);

                // tamanho_descricao defaults to 50 and descricao_quebra_linha to 'N'. linha starts
                // at 300 characters and is widened to 5000 further down.
                SQL = @"CREATE TABLE [dbo].[etiqueta_config](
                         [etiqueta_config_id][int] IDENTITY(1, 1) NOT NULL, 
                         [etiquetas_modelo_id] [int] NOT NULL, 
                         [linguagem] [varchar](10)  NULL, 
                         [linha] [varchar](300)  NULL,
                         [tamanho_descricao] [int] NOT NULL default 50,
                         [descricao_quebra_linha] [varchar](1)  default 'N' ,
                         
 CONSTRAINT [FK_etiqueta_config] PRIMARY KEY CLUSTERED
(
	[etiqueta_config_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]
) ON[PRIMARY] ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE [dbo].[etiqueta_config]  WITH CHECK ADD CONSTRAINT [FK_etiqueta_config] FOREIGN KEY([etiquetas_modelo_id])
                       REFERENCES [dbo].[etiquetas_modelo]([etiquetas_modelo_id]) ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE cotacao_fornecedor ADD[codigo_acesso] varchar(500) NULL ";
                TB.Add(SQL);

                // controle_perda gets a nullable baixado flag with default 'N'. produto_validade
                // gets a nullable controle_perda_id with no key.
                SQL = @" ALTER TABLE controle_perda ADD[baixado] varchar(1) NULL default 'N' ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE produto_validade ADD[controle_perda_id] int NULL  ";
                TB.Add(SQL);
                // Both estornado columns are NOT NULL with default '0.0000', converted to the
                // decimal type, so existing items get 0.
                SQL = @" ALTER TABLE nf_entrada_itens ADD aliquota_icms_estornado DECIMAL (15,4)  NOT NULL default '0.0000' ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE nf_entrada_itens ADD valor_icms_estornado DECIMAL (15,4)  NOT NULL default '0.0000' ";
                TB.Add(SQL);

                // Looks up valor_energetico's structure while the list is built, before any queued
                // statement runs. When Tipo is exactly "VARCHAR" (case-sensitive), a DROP of the
                // whole table is queued ahead of the CREATE, discarding its rows so the table is
                // rebuilt with an int column. On null, no drop is queued and the CREATE runs as on
                // a fresh database. Any other type keeps the table, so the CREATE is rejected. An
                // exception from this lookup is not caught here.
                TabelaEstrutura Valida = UteisForms.RetornadaDadosEstruturaTabala("produto_tabela_nutricional", "valor_energetico");
                if (Valida != null)
                {
                    if (Valida.Tipo == "VARCHAR")
                    {
                        SQL = @"  DROP TABLE produto_tabela_nutricional ";
                        TB.Add(SQL);
                    }
                }
                // valor_energetico is int, while the other nutrient columns are DECIMAL(18,1). The
                // unique constraint added below allows one nutrition row per product, and the
                // cascading key removes it with the product.
                SQL = @"CREATE TABLE [dbo].[produto_tabela_nutricional](
                         [produto_tabela_nutricional_id][int] IDENTITY(1, 1) NOT NULL, 
                         [produto_id] [int] NOT NULL, 
                         [quantidade] [int] NOT NULL DEFAULT((0)),   
                         [unidade_porcao] [varchar](2) NOT NULL DEFAULT '0',	
                         [parte_inteira_medida_caseira] [varchar](2) NOT NULL DEFAULT '',	
                         [parte_decimal_medida_caseira] [varchar](1) NOT NULL DEFAULT '',	
                         [medida_caseira_utilizada] [varchar](2) NOT NULL DEFAULT '',	                         
                         [valor_energetico] [int] NULL DEFAULT((0.0)), 	
                         [carboidratos] [decimal](18, 1) NULL DEFAULT((0.0)), 	
                         [proteinas] [decimal](18, 1) NULL DEFAULT((0.0)), 	
                         [gorduras_totais] [decimal](18, 1) NULL DEFAULT((0.0)), 	
                         [gorduras_saturadas] [decimal](18, 1) NULL DEFAULT((0.0)), 	
                         [gorduras_trans] [decimal](18, 1) NULL DEFAULT((0.0)), 	
                         [fibra_alimentar] [decimal](18, 1) NULL DEFAULT((0.0)), 	
                         [sodio] [decimal](18, 1) NULL DEFAULT((0.0)), 	

CONSTRAINT [PK_produto_tabela_nutricional] PRIMARY KEY CLUSTERED 
(
	[produto_tabela_nutricional_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]
) ON[PRIMARY] ";
                TB.Add(SQL);
                SQL = @"ALTER TABLE [dbo].[produto_tabela_nutricional]  WITH CHECK ADD CONSTRAINT [PK_produto_tabela_nutricional] FOREIGN KEY([produto_id])
                REFERENCES [dbo].[produto]([produto_id])
                ON UPDATE CASCADE
                ON DELETE CASCADE";
                TB.Add(SQL);
                SQL = @" ALTER TABLE produto_tabela_nutricional ADD CONSTRAINT PK_produto_tabela_nutricional2 UNIQUE(produto_id) ";
                TB.Add(SQL);
                SQL = @" alter TABLE  etiqueta_config alter column linha varchar(5000)  null ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE produtos_promocao add  tipo VARCHAR(1) DEFAULT 'D' ";
                TB.Add(SQL);
                // promocao_id is nullable with default 0 for new items. preco_custo_fornecedor has
                // no default.
                SQL = @" ALTER TABLE nf_saida_itens ADD promocao_id int NULL DEFAULT 0";
                TB.Add(SQL);
                SQL = @" ALTER TABLE nf_saida_itens ADD preco_custo_fornecedor [decimal](18, 4) null ";
                TB.Add(SQL);
                // NOT NULL DEFAULT 0 sets grupo_usuario_restaurante_id to 0 on every existing
                // login.
                SQL = @"  ALTER TABLE login ADD grupo_usuario_restaurante_id int NOT NULL DEFAULT 0";
                TB.Add(SQL);
                SQL = @"  ALTER TABLE menu_permissao ADD menu varchar(50) NULL ";
                TB.Add(SQL);
                SQL = @"  ALTER TABLE grupo_usuario_permissao ADD menu varchar(50) NULL ";
                TB.Add(SQL);
                SQL = @"  ALTER TABLE permissao_modelo ADD menu varchar(50) NULL ";
                TB.Add(SQL);
                SQL = @"  ALTER TABLE produto ADD tamanho varchar(50) NULL ";
                TB.Add(SQL);
                // taxa_entrega is nullable with default 0.00. mesa.tipo and conta_mesa.tipo_mesa
                // are NOT NULL with default 'M' and fill existing rows. conta_mesa_itens_id_pai is
                // a nullable id with no key.
                SQL = @" ALTER TABLE conta_mesa ADD [taxa_entrega] [decimal](18, 2) default 0.00 ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE mesa ADD [tipo] varchar(1) not null default 'M' ";
                TB.Add(SQL);
                SQL = @"  ALTER TABLE [dbo].[conta_mesa_itens]  ADD conta_mesa_itens_id_pai int null ";
                TB.Add(SQL);
                // codproduto starts as int, and the ALTER below turns it into varchar(20) NOT
                // NULL, converting existing numbers to text. baixado is added NOT NULL, so
                // existing rows get 'N'.
                SQL = @" CREATE TABLE [dbo].[comandas](
	[comandas_id]  [int] IDENTITY(1,1) NOT NULL,
	[codproduto] [int] NOT NULL,
	[codgarcon] [int] NOT NULL,
	[codguia] [int] NOT NULL,
	[quantidade] [decimal](15, 4)  NULL ,
	[preco_venda]  [decimal](12, 4) NULL,
	[n_pessoas]  int NULL,
	[mesa]  VARCHAR(100) NULL,
	[lugar]  VARCHAR(100) NULL,
	[obs]  VARCHAR(5000) NULL,
	[lista_pizza]  VARCHAR(5000) NULL,
 CONSTRAINT [PK_comandas] PRIMARY KEY CLUSTERED 
(
	[comandas_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 100) ON[PRIMARY]
) ON[PRIMARY] ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE comandas ADD [baixado] varchar(1) not null default 'N' ";
                TB.Add(SQL);
                // Two keys to local_estoque, on nf_entrada_itens and nf_saida_itens, without a
                // cascade. Either is rejected while an item references a missing location, and
                // afterwards a location in use cannot be deleted.
                SQL = @"ALTER TABLE [dbo].[nf_entrada_itens]  WITH CHECK ADD CONSTRAINT [FK_nf_entrada_itens_local_estoque] FOREIGN KEY([local_estoque_id])
            REFERENCES [dbo].[local_estoque]([local_estoque_id])";
                TB.Add(SQL);
                SQL = @"ALTER TABLE [dbo].[nf_saida_itens]  WITH CHECK ADD CONSTRAINT [FK_nf_saida_itens_local_estoque] FOREIGN KEY([local_estoque_id])
            REFERENCES [dbo].[local_estoque]([local_estoque_id])";
                TB.Add(SQL);
                SQL = @" ALTER TABLE conta_mesa ADD [tipo_mesa] varchar(1) not null default 'M'";
                TB.Add(SQL);
                SQL = @"ALTER TABLE comandas ALTER COLUMN codproduto varchar(20) not null";
                TB.Add(SQL);
                // conhecimento_frete_id on conta_pagar_receber is nullable with no key. The two
                // produto_custo amounts that follow are nullable with default 0.
                SQL = @"ALTER TABLE conta_pagar_receber ADD conhecimento_frete_id int null";
                TB.Add(SQL);
                SQL = @" ALTER TABLE produto_custo ADD valor_fcp_st DECIMAL (15, 4) DEFAULT 0 ";
                TB.Add(SQL);
                SQL = @" ALTER TABLE produto_custo ADD valor_icms_desonerado DECIMAL (15, 4) DEFAULT 0 ";
                TB.Add(SQL);
                // ScripitPermissaoModelo(1) is called now, and its returned text is queued as one
                // more statement that the loop runs at this position. An exception while producing
                // the text is not caught here and ends the call before any statement runs.
                SQL = ScripitPermissaoModelo(1);
                TB.Add(SQL);
                // Keyed by the cest text itself, so each code can appear only once.
                SQL = @" CREATE TABLE [dbo].[cest_sped](
	[cest] [varchar](14) NOT NULL,
	[data_vigencia_inicial] date NULL, 
 CONSTRAINT [pk_cest_sped] PRIMARY KEY CLUSTERED 
(
	[cest] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 100) ON[PRIMARY]
) ON[PRIMARY] ";
                TB.Add(SQL);
            }

            // From here on every statement is queued on each call, regardless of Modulo or Versao.
            // After the first successful run, each CREATE or ADD here fails as already present and
            // is logged on every later call.
            SQL = @"  CREATE TABLE [dbo].[merca_facil_pedido](
	[merca_facil_pedido_id][int] IDENTITY(1, 1) NOT NULL,
	[pedido_id] [int]  NULL, 
	[nf_saida_id] [int]  NULL,
	[empresa_id] [int]  NULL,
 CONSTRAINT [PK_merca_facil_pedido] PRIMARY KEY CLUSTERED 
(
	[merca_facil_pedido_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 100) ON[PRIMARY]
) ON[PRIMARY] ";
            TB.Add(SQL);
            // The pessoa_endereco ALTERs set referencia, complemento and logradouro to nullable
            // varchar(150). A stored value longer than that makes its change fail.
            SQL = @" ALTER TABLE controle_perda ADD nf_saida_id int null";
            TB.Add(SQL);
            SQL = @" alter TABLE pessoa_endereco alter column referencia varchar(150) null ";
            TB.Add(SQL);
            SQL = @" alter TABLE pessoa_endereco alter column complemento varchar(150) null ";
            TB.Add(SQL);
            SQL = @" alter TABLE pessoa_endereco alter column logradouro varchar(150) null ";
            TB.Add(SQL);
            // produto_alteracao_preco gains origem text and empresa_id, both nullable with no
            // default.
            SQL = @" alter TABLE produto_alteracao_preco add origem varchar(150) null ";
            TB.Add(SQL);
            SQL = @" alter TABLE produto_alteracao_preco add empresa_id int null ";
            TB.Add(SQL);
            // valor is DECIMAL(18,2) with default 0.00. data_cadastro comes from getdate() at
            // minute precision, and sincronizado defaults to 'N' for new rows.
            SQL = @"  CREATE TABLE [dbo].[transacao_pix](
	[transacao_pix_id][int] IDENTITY(1, 1) NOT NULL,
	[empresa_id] [int]  NULL, 
	[nf_saida_id] [int]  NULL,
	[integradora] [varchar](200)  NULL, 
	[valor][decimal](18, 2) NULL DEFAULT((0.00)), 
	[data_cadastro][smalldatetime] NULL DEFAULT(getdate()), 
	[sincronizado][varchar](1)  default 'N' ,
 CONSTRAINT [PK_transacao_pix] PRIMARY KEY CLUSTERED 
(
	[transacao_pix_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 100) ON[PRIMARY]
) ON[PRIMARY] ";
            TB.Add(SQL);
            // The sincronizado column on nf_saida is nullable, so old invoices read NULL. The ones
            // on produto and login are NOT NULL and give existing rows 'N'.
            SQL = @" ALTER TABLE nf_saida ADD clube_desconto_transacao_id [varchar](200) null ";
            TB.Add(SQL);

            SQL = @" ALTER TABLE nf_saida ADD clube_desconto_sincronizado [varchar](1) null default 'N' ";
            TB.Add(SQL);

            SQL = @" ALTER TABLE produto ADD clube_desconto_sincronizado [varchar](1) not null default 'N' ";
            TB.Add(SQL);

            SQL = @" ALTER TABLE login ADD clube_desconto_sincronizado [varchar](1) not null default 'N' ";
            TB.Add(SQL);


            SQL = @" ALTER TABLE nf_saida ADD clube_desconto_client_id [varchar](1) null default 'N'  ";
            TB.Add(SQL);

            // Text fields of up to 255 characters, keyed by an IDENTITY cenario_id. The column
            // named id is a separate nullable text column, not the key.
            SQL = @"  CREATE TABLE [dbo].[cenario](
	[cenario_id][int] IDENTITY(1, 1) NOT NULL,
	[id][varchar](255)  NULL,
	[nome][varchar](255)  NULL,
	[referencia][varchar](255)  NULL,
	[cnpj_empresa][varchar](255)  NULL,
	[origem][varchar](255)  NULL,
	[saida][varchar](255)  NULL,
	[uf_entrada][varchar](2)  NULL,
	[uf_saida][varchar](2)  NULL,
	[outros][varchar](100)  NULL,
	[tipo_empresa_origem][varchar](100) NULL
 CONSTRAINT [PK_cenario] PRIMARY KEY CLUSTERED 
(
	[cenario_id] ASC
)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, FILLFACTOR = 100) ON[PRIMARY]
) ON[PRIMARY] ";
            TB.Add(SQL);
            SQL = @" alter TABLE produto add envio_mixfiscal varchar(1)  NOT NULL DEFAULT 'N'";
            TB.Add(SQL);

            // inativo is NOT NULL with default 'N', so every existing conta_bancaria row gets 'N'.
            SQL = @" alter TABLE conta_bancaria add inativo varchar(1)  NOT NULL DEFAULT 'N'";
            TB.Add(SQL);

            // secao_id has no IDENTITY, so the caller supplies it. data_cadastro is NOT NULL with
            // no default in this CREATE. The ADD DEFAULT right after supplies getdate(), so
            // inserts that omit the column work only once that statement has run.
            SQL = @" CREATE TABLE [dbo].[secao](
                            [secao_id][int] NOT NULL,
                           [nome_secao] [varchar](60) NOT NULL,
                           [data_cadastro] [smalldatetime] NOT NULL,
                           [usuario_cadastro_id] [int] NULL,
	                        [data_ultima_alteracao] [smalldatetime] NULL,
	                        [usuario_alteracao_id] [int] NULL,
                         CONSTRAINT [PK_secao] PRIMARY KEY CLUSTERED
                        (
                           [secao_id] ASC
                        )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]
                        ) ON[PRIMARY]";
            TB.Add(SQL);

            SQL = @"ALTER TABLE [dbo].[secao] ADD  DEFAULT (getdate()) FOR [data_cadastro]";
            TB.Add(SQL);
            // Sets inativo to 'N' on every existing plano_conta row, because the column is NOT
            // NULL with a default.
            SQL = @" alter TABLE plano_conta add inativo varchar(1)  NOT NULL DEFAULT 'N'";
            TB.Add(SQL);

            // Runs the queued statements in insertion order, one call per statement, so each
            // stands alone. A failure affects only that statement, and any later statement that
            // depends on it fails in turn and is logged separately.
            foreach (string SLQ in TB)
            {
                try
                {
                    // ExecutaComandoSQl receives the text unchanged. Any exception it throws is
                    // caught below, so the loop continues with the next entry.
                    ExecutaComandoSQl(SLQ.ToString());
                }
                catch (System.Exception ex)
                {
                    // Only the exception message is logged, prefixed with the method name. The
                    // statement text itself is not written, so matching a log line to its
                    // statement depends on the message naming the object.
                    UteisForms.ArquivoLog(LogCriarCampos, "CriarTabela_Campo : " + ex.Message);
                }
            }
            // Second server clock reading, taken after every statement has run and trimmed to the
            // same eight characters as the first.
            string horaFim = UteisForms.HoraServidor().ToString().Substring(0, 8);
            // Builds TimeSpans from the hh:mm:ss text: offsets 0-1 give hours, 3-4 minutes and 6-7
            // seconds. For "14:05:09" that yields 14 h 5 min 9 s. A non-digit at those places
            // makes Convert.ToInt32 throw after all statements have run.
            TimeSpan horaI = new TimeSpan(Convert.ToInt32(horaInicio.Substring(0, 2)), Convert.ToInt32(horaInicio.Substring(3, 2)), Convert.ToInt32(horaInicio.Substring(6, 2)));
            TimeSpan horaF = new TimeSpan(Convert.ToInt32(horaFim.Substring(0, 2)), Convert.ToInt32(horaFim.Substring(3, 2)), Convert.ToInt32(horaFim.Substring(6, 2)));
            // Subtracting gives the span on the server clock: a start of 09:15:30 and an end of
            // 09:17:05 give 00:01:35. The readings carry no date, so a run crossing midnight, such
            // as 23:59:50 to 00:00:10, yields a negative span of -23:59:40.
            TimeSpan TempoServidor = horaF - horaI;
            // Seconds is only the seconds component, ranging from -59 to 59, not the total. The
            // 00:01:35 span above gives 35, and the midnight case gives -40.
            int SEG = TempoServidor.Seconds;
        }
    }
}
