-- Base schema of the ERP database, in SQL Server's T-SQL. Batches are separated by GO lines.
-- The start-up migrations (020_UTEIS/src/UteisDB.cs, CriarTabela_Campo) add their own tables and columns on top of it.
CREATE TABLE acompanhamento (
  acompanhamento_id int IDENTITY(1,1) NOT NULL,
  grupo_id int,
  nome_acompanhamento varchar (50) NOT NULL,
  data_cadastro smalldatetime NOT NULL DEFAULT(getdate()),
  usuario_cadastro_id int NULL,
  data_ultima_alteracao smalldatetime NULL,
  usuario_alteracao_id int NULL,
  CONSTRAINT PK_acompanhamento PRIMARY KEY (acompanhamento_id)
);
CREATE TABLE agenda_sala (
  agenda_sala_id int IDENTITY(1,1) NOT NULL,
  locador_venda_hora_id int,
  sala_id int,
  data_agenda datetime,
  hora_inicial time,
  hora_final time,
  CONSTRAINT PK_agenda_sala PRIMARY KEY (agenda_sala_id)
);
CREATE TABLE agendador_tarefa (
  agendador_tarefa_id int IDENTITY(1,1) NOT NULL,
  nome_tarefa varchar (150) NOT NULL,
  comando varchar (200) NOT NULL,
  data_tarefa date NOT NULL,
  hora_tarefa time (7) NOT NULL,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  usuario_cadastro_id int NULL,
  data_ultima_alteracao smalldatetime NULL,
  usuario_alteracao_id int NULL,
  empresa_id int NULL,
  CONSTRAINT PK_agendador_tarefa PRIMARY KEY (agendador_tarefa_id)
);
CREATE TABLE ajuste (
  ajuste_id int IDENTITY(1,1) NOT NULL,
  cod_ajur varchar(10),
  desc_ajur varchar(2000),
  dt_ini varchar(8),
  dt_fim varchar(8),
  CONSTRAINT PK_ajuste PRIMARY KEY (ajuste_id)
);
CREATE TABLE ajuste_apuracao (
  ajuste_apuracao_id int IDENTITY(1,1) NOT NULL,
  ajuste_id int NOT NULL,
  data_competencia smalldatetime NOT NULL,
  descricao varchar(100) NOT NULL,
  valor decimal (15,2) not null default 0.00,
  data_cadastro smalldatetime NOT NULL DEFAULT(getdate()),
  usuario_cadastro_id int NULL,
  data_ultima_alteracao smalldatetime NULL,
  usuario_alteracao_id int NULL,
  empresa_id int NULL DEFAULT((1)),
  CONSTRAINT PK_ajuste_apuracao PRIMARY KEY (ajuste_apuracao_id)
);
CREATE TABLE aliquota_ecf (
  aliquota_ecf_id int IDENTITY(1,1) NOT NULL,
  cod_aliquota_ecf varchar(60),
  nome_aliquota_ecf varchar(255),
  icms decimal(15,2),
  cod_cst varchar(60),
  usuario_cadastro_id int,
  cfop_venda varchar(60),
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  usuario_alteracao_id int,
  CONSTRAINT PK_aliquota_ecf PRIMARY KEY (aliquota_ecf_id)
);
CREATE TABLE anp (
  anp_id int IDENTITY(1,1) NOT NULL,
  codigo_anp varchar (9) NOT NULL,
  nome_anp varchar (60) NOT NULL,
  CONSTRAINT PK_anp PRIMARY KEY (anp_id)
);
CREATE TABLE associar_produto_temp (
  associar_produto_temp_id int IDENTITY(1, 1) NOT NULL,
  chave_nfe varchar (44) NOT NULL,
  ean varchar(44) NOT NULL DEFAULT((0)),
  produto_id int NOT NULL DEFAULT((0)),
  produto_id_referencia varchar(30),
  CONSTRAINT PK_associar_produto_temp PRIMARY KEY (associar_produto_temp_id)
);
CREATE TABLE auditoria (
  auditoria_id int IDENTITY(1,1) NOT NULL,
  usuario_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  operacao varchar(100),
  descricao varchar(max),
  nome_form varchar(60),
  tipo varchar(1),
  CONSTRAINT PK_auditoria PRIMARY KEY (auditoria_id)
);
CREATE TABLE backup_empresa (
  backup_empresa_id int IDENTITY(1,1) NOT NULL,
  cnpj varchar(20),
  nome_banco varchar(255),
  servidor varchar(100),
  usuario varchar(100),
  senha varchar(200),
  pasta_local varchar(100),
  pasta_rede varchar(100),
  compactar_zip bit NOT NULL DEFAULT (0),
  dias_retencao int NOT NULL DEFAULT (0),
  ativo bit NOT NULL DEFAULT (1),
  empresa_id int,
  intervalo_retry_ms int,
  intervalo_minutos int,
  tentativas_upload_azure int,
  CONSTRAINT PK_backup_empresa PRIMARY KEY (backup_empresa_id)
);
CREATE TABLE balanco (
  balanco_id int IDENTITY(1, 1) NOT NULL,
  data_balanco date NOT NULL,
  nome_balanco varchar (80) NOT NULL,
  data_cadastro smalldatetime NOT NULL DEFAULT(getdate()),
  usuario_cadastro_id int NULL,
  data_ultima_alteracao smalldatetime NULL,
  usuario_alteracao_id int NULL,
  empresa_id INT,
  CONSTRAINT PK_balanco PRIMARY KEY (balanco_id)
);
CREATE TABLE balanco_estoque (
  balanco_estoque_id int IDENTITY(1,1) NOT NULL,
  balanco_id int NOT NULL,
  produto_id int NOT NULL,
  quantidade decimal (15, 4) NULL DEFAULT 0,
  unidade_medida_id int null DEFAULT 0,
  CONSTRAINT PK_balanco_estoque PRIMARY KEY (balanco_estoque_id)
);
CREATE TABLE balanco_produto (
  balanco_produto_id int IDENTITY(1, 1) NOT NULL,
  balanco_id int NOT NULL,
  produto_id int NOT NULL,
  preco_custo decimal (15, 4) NULL,
  quantidade decimal (15, 4) NULL,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  usuario_cadastro_id int NULL,
  usuario_alteracao_id int,
  CONSTRAINT PK_balanco_produto PRIMARY KEY (balanco_produto_id)
);
CREATE TABLE banco (
  banco_id int IDENTITY(1,1) NOT NULL,
  codbanco varchar(60),
  nome_banco varchar(255),
  usuario_cadastro_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  usuario_alteracao_id int,
  CONSTRAINT PK_banco PRIMARY KEY (banco_id)
);
CREATE TABLE bandeira_cartao (
  bandeira_cartao_id int IDENTITY(1,1) NOT NULL,
  nome_bandeira varchar(255),
  percentual decimal(15,4),
  usuario_cadastro_id int,
  cnpj varchar(20),
  codigo_tef varchar(60),
  fornecedor_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  usuario_alteracao_id int,
  CONSTRAINT PK_bandeira_cartao PRIMARY KEY (bandeira_cartao_id)
);
CREATE TABLE bandeira_sitef (
  codigo int,
  bandeira varchar(100),
  tipo varchar(1)
);
CREATE TABLE caixa_abertura_fechamento (
  caixa_abertura_fechamento_id int IDENTITY(1,1) NOT NULL,
  empresa_id int,
  terminal_id int,
  data_movimento date,
  hora_abertura time(7),
  operador_id int,
  supervisor_id int,
  observacao varchar(5000),
  data_fechamento date,
  hora_fechamento time(7),
  sincronizado varchar(1) DEFAULT ('N'),
  CONSTRAINT PK_caixa_abertura_fechamento PRIMARY KEY (caixa_abertura_fechamento_id)
);
CREATE TABLE caixa_fechamento (
  caixa_fechamento_id int IDENTITY(1,1) NOT NULL,
  caixa_turnos_id int NOT NULL,
  data_movimento date NULL,
  totalizador varchar (100) NOT NULL,
  valor_movimento decimal (12, 2) NOT NULL,
  valor_conferido decimal (12, 2) NOT NULL,
  data_cadastro smalldatetime NOT NULL,
  usuario_cadastro_id int NULL,
  data_ultima_alteracao smalldatetime NULL,
  usuario_alteracao_id int NULL,
  CONSTRAINT PK_caixa_fechamento PRIMARY KEY (caixa_fechamento_id)
);
CREATE TABLE caixa_forma_pagamentos (
  caixa_forma_pagamentos_id int IDENTITY(1,1) NOT NULL,
  caixa_movimento_id int,
  forma_pagamento_id int,
  nf_saida_id int,
  valor_forma_pagamentos decimal(15,2),
  caixa_turnos_id int,
  sincronizado varchar(1),
  CONSTRAINT PK_caixa_forma_pagamentos PRIMARY KEY (caixa_forma_pagamentos_id)
);
CREATE TABLE caixa_movimento (
  caixa_movimento_id int IDENTITY(1,1) NOT NULL,
  caixa_turnos_id int,
  tipo_movimento int,
  operador_id int,
  supervisor_id int,
  forma_pagamento_id int,
  valor_movimento decimal(12,2),
  observacao varchar(5000),
  nf_saida_id int,
  sincronizado varchar(1),
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  CONSTRAINT PK_caixa_movimento PRIMARY KEY (caixa_movimento_id)
);
CREATE TABLE caixa_turnos (
  caixa_turnos_id int IDENTITY(1,1) NOT NULL,
  caixa_abertura_fechamento_id int,
  operador_id int,
  supervisor_id int,
  hora_abertura time(7),
  turno int,
  hora_fechamento time(7),
  conferido varchar(1),
  sincronizado varchar(1) DEFAULT ('N'),
  CONSTRAINT PK_caixa_turnos PRIMARY KEY (caixa_turnos_id)
);
CREATE TABLE caixa_turnos_cancelamneto_nfce_aberto (
  caixa_turnos_cancelamneto_nfce_aberto_id int IDENTITY(1,1) NOT NULL,
  caixa_turnos_id int,
  produto_id int,
  quantidade decimal(18,4),
  valor decimal(12,4),
  operador_id int,
  supervisor_id int,
  tipo varchar(1),
  data_hora_cancelamento datetime,
  numero_nota int,
  serie varchar(5),
  sincronizado varchar(1) DEFAULT ('N'),
  CONSTRAINT PK_caixa_turnos_cancelamneto_nfce_aberto PRIMARY KEY (caixa_turnos_cancelamneto_nfce_aberto_id)
);
CREATE TABLE caixa_turnos_fechamento (
  caixa_turnos_fechamento_id int IDENTITY(1,1) NOT NULL,
  caixa_turnos_id int,
  forma_pagamento_id int,
  valor decimal(12,4),
  caixa_abertura_fechamento_id int,
  sincronizado varchar(1) DEFAULT ('N'),
  CONSTRAINT PK_caixa_turnos_fechamento PRIMARY KEY (caixa_turnos_fechamento_id)
);
CREATE TABLE cardapio (
  cardapio_id int IDENTITY(1,1) NOT NULL,
  ean varchar(44),
  nome_cardapio varchar(255),
  grupo_id int,
  subgrupo_id int,
  categoria_id int,
  unidade_medida_id int,
  paga_comissao_guia varchar(1),
  permite_alteracao_preco_venda varchar(100),
  preco_venda decimal(12,4),
  tamanho varchar(50),
  usuario_cadastro_id int,
  comissao_guia decimal (15, 2),
  comissao_garcon decimal (15, 2),
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  usuario_alteracao_id int,
  CONSTRAINT PK_cardapio PRIMARY KEY (cardapio_id)
);
CREATE TABLE cardapio_impressora (
  cardapio_impressora_id int IDENTITY(1,1) NOT NULL,
  cardapio_id int,
  impressora_id int,
  CONSTRAINT PK_cardapio_impressora PRIMARY KEY (cardapio_impressora_id)
);
CREATE TABLE cardapio_produto (
  cardapio_produto_id int IDENTITY(1,1) NOT NULL,
  cardapio_id int,
  produto_id int,
  preco_venda decimal(12,4),
  quantidade decimal(18,4),
  pizza varchar(100),
  preco_venda_produto VARCHAR (1),
  CONSTRAINT PK_cardapio_produto PRIMARY KEY (cardapio_produto_id)
);
CREATE TABLE carga_status_terminal (
  terminal_id int,
  empresa_id int,
  arquivo varchar(100),
  tipo varchar(1),
  data_processamento datetime,
  qtd_registros int,
  status varchar(100),
  mensagem varchar(max),
  data_ultima_sincronizacao datetime,
  ultimo_seq_sincronizado bigint
);
CREATE TABLE cargo (
  cargo_id int IDENTITY(1,1) NOT NULL,
  nome_cargo varchar(255),
  usuario_cadastro_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  usuario_alteracao_id int,
  CONSTRAINT PK_cargo PRIMARY KEY (cargo_id)
);
CREATE TABLE categoria (
  categoria_id int IDENTITY(1,1) NOT NULL,
  subgrupo_id int,
  nome_categoria varchar(255),
  usuario_cadastro_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  usuario_alteracao_id int,
  CONSTRAINT PK_categoria PRIMARY KEY (categoria_id)
);
CREATE TABLE cenarios (
  id varchar(255) NOT NULL,
  nome varchar(200),
  CONSTRAINT PK_cenarios PRIMARY KEY (id)
);
CREATE TABLE centro_custo (
  centro_custo_id int IDENTITY(1,1) NOT NULL,
  cod_conta varchar(60),
  nome_centro_custo varchar(255),
  tipo_despesa varchar(1),
  codpai_conta varchar(60),
  anual varchar(1),
  usuario_cadastro_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  usuario_alteracao_id int,
  CONSTRAINT PK_centro_custo PRIMARY KEY (centro_custo_id)
);
CREATE TABLE centro_custo_contabil (
  centro_custo_contabil_id int IDENTITY(1,1) NOT NULL,
  cod_ccus varchar (60) NOT NULL,
  nome_centro_custo_contabil varchar (60) NOT NULL,
  data_cadastro smalldatetime NOT NULL DEFAULT(getdate()),
  usuario_cadastro_id int NULL,
  data_ultima_alteracao smalldatetime NULL,
  usuario_alteracao_id int NULL,
  CONSTRAINT PK_ccentro_custo_contabil PRIMARY KEY (centro_custo_contabil_id)
);
CREATE TABLE centro_receita (
  centro_receita_id int IDENTITY(1,1) NOT NULL,
  cod_conta varchar(60),
  nome_centro_receita varchar(255),
  codpai_conta varchar(60),
  usuario_cadastro_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  usuario_alteracao_id int,
  CONSTRAINT PK_centro_receita PRIMARY KEY (centro_receita_id)
);
CREATE TABLE cest (
  cest_id int IDENTITY(1,1) NOT NULL,
  cest varchar(20),
  ncm varchar(8),
  descricao varchar(100),
  item varchar(10),
  categoria varchar(100),
  usuario_cadastro_id int,
  data_vigencia_inicial date,
  data_vigencia_final date,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  usuario_alteracao_id int,
  CONSTRAINT PK_cest PRIMARY KEY (cest_id)
);
CREATE TABLE cfop (
  cfop varchar (4) NOT NULL DEFAULT((0)),
  nome_cfop varchar (200) NOT NULL DEFAULT(''),
  natureza_operacao_id int NOT NULL DEFAULT((0)),
  plano_conta_contabil_id int NULL DEFAULT((0)),
  CONSTRAINT PK_cfop PRIMARY KEY (cfop)
);
CREATE TABLE cfop_credito_pis_cofins (
  cfop_credito_pis_cofins_id int IDENTITY(1,1) NOT NULL,
  cfop varchar(4),
  data_inicial date,
  data_final date,
  datahorarquivo varchar(100),
  importada varchar(1),
  CONSTRAINT PK_cfop_credito_pis_cofins PRIMARY KEY (cfop_credito_pis_cofins_id)
);
CREATE TABLE cfop_devolucao (
  cfop_devolucao_id int IDENTITY(1,1) NOT NULL,
  cfop_entrada varchar(4),
  cfop_saida varchar(4),
  usuario_cadastro_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  usuario_alteracao_id int,
  CONSTRAINT PK_cfop_devolucao PRIMARY KEY (cfop_devolucao_id)
);
CREATE TABLE cidade (
  cod_cidade varchar(7) NOT NULL,
  nome_cidade varchar(60) NOT NULL,
  estado varchar(2) NOT NULL,
  CONSTRAINT pk_cidade_cod_cidade PRIMARY KEY (cod_cidade)
);
CREATE TABLE clt_v2_coleta_importada (
  clt_v2_coleta_importada_id int IDENTITY(1,1) NOT NULL,
  id_coleta_remota int,
  cnpj_cliente varchar(60),
  descricao varchar(100),
  data_coleta datetime,
  qtd_itens int,
  data_importacao datetime,
  usuario_importacao_id int,
  CONSTRAINT PK_clt_v2_coleta_importada PRIMARY KEY (clt_v2_coleta_importada_id)
);
CREATE TABLE condicao_pagamento (
  condicao_pagamento_id int IDENTITY(1,1) NOT NULL,
  nome_condicao_pagamento varchar(255),
  usuario_cadastro_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  forma_pagamento_id int,
  usuario_alteracao_id int,
  CONSTRAINT PK_condicao_pagamento PRIMARY KEY (condicao_pagamento_id)
);
CREATE TABLE condicao_pagamento_prazo (
  condicao_pagamento_prazo_id int IDENTITY(1,1) NOT NULL,
  condicao_pagamento_id int,
  prazo int,
  CONSTRAINT PK_condicao_pagamento_prazo PRIMARY KEY (condicao_pagamento_prazo_id)
);
CREATE TABLE config (
  config_id int IDENTITY(1,1) NOT NULL,
  parametro varchar(100) NOT NULL,
  valorparametro varchar(500) NULL,
  empresa_id int NOT NULL,
  CONSTRAINT PK_config PRIMARY KEY (config_id)
);
CREATE TABLE config_backup (
  config_backup_id int IDENTITY(1,1) NOT NULL,
  backup_ao_sair_sistema varchar (1) NOT NULL DEFAULT('N'),
  backup_minutos int NOT NULL DEFAULT((0)),
  backp_diario_hora int NOT NULL DEFAULT((0)),
  backp_diario_minutos int NOT NULL DEFAULT((0)),
  data_cadastro smalldatetime NOT NULL DEFAULT(getdate()),
  usuario_cadastro_id int NULL,
  data_ultima_alteracao smalldatetime NULL,
  usuario_alteracao_id int NULL,
  CONSTRAINT PK_config_backup PRIMARY KEY (config_backup_id)
);
CREATE TABLE config_backup_local (
  config_backup_local_id int IDENTITY(1,1) NOT NULL,
  config_backup_id int NULL,
  local varchar (100) NOT NULL,
  CONSTRAINT PK_config_backup_local PRIMARY KEY (config_backup_local_id)
);
CREATE TABLE conta_bancaria (
  conta_bancaria_id int IDENTITY(1,1) NOT NULL,
  numero_conta varchar(100),
  agencia varchar(20),
  banco_id int,
  plano_conta_id int,
  listar_fluxocaixa varchar(1),
  listar_dre varchar(100),
  usuario_cadastro_id int,
  caminho_remessa varchar(255),
  caminho_retorno varchar(255),
  codigo_cedente varchar(60),
  digito_cedente varchar(100),
  instrucao_1 varchar(100),
  instrucao_2 varchar(100),
  percentual_desconto decimal(15,2),
  percentual_juros_mora decimal(15,4),
  valor_multa decimal(15,2),
  dias_protestar int,
  operacao_conta varchar(100),
  digito_conta varchar(100),
  empresa_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  usuario_alteracao_id int,
  CONSTRAINT PK_conta_bancaria PRIMARY KEY (conta_bancaria_id)
);
CREATE TABLE conta_mesa (
  conta_mesa_id int IDENTITY(1,1) NOT NULL,
  nome_mesa varchar (30) NOT NULL,
  data_movimento smalldatetime NOT NULL,
  vendedor_id inT NOT NULL,
  guia_id inT NOT NULL,
  pessoa_id inT NOT NULL,
  turno_id inT NOT NULL,
  subtotal decimal (12, 2) NULL DEFAULT 0.00,
  valor_taxa_servico decimal (12, 2) NULL DEFAULT 0.00,
  valor_couvert decimal (12, 2) NULL DEFAULT 0.00,
  valor_desconto decimal (12, 2) NULL DEFAULT 0.00,
  valor_gorjeta decimal (12, 2) NULL DEFAULT 0.00,
  valor_total decimal (12, 2) NULL DEFAULT 0.00,
  conta_mesa_status VARCHAR(1) NOT NULL DEFAULT 'N',
  nf_saida_id INT NULL,
  data_cadastro smalldatetime NOT NULL DEFAULT getdate(),
  usuario_cadastro_id int NULL,
  data_ultima_alteracao smalldatetime NULL,
  usuario_alteracao_id int NULL,
  CONSTRAINT PK_conta_mesa PRIMARY KEY (conta_mesa_id)
);
CREATE TABLE conta_mesa_adiantamento (
  conta_mesa_adiantamento_id int IDENTITY(1,1) NOT NULL,
  conta_mesa_id int NOT NULL,
  forma_pagamento_id int NOT NULL,
  valor decimal (12, 2) NULL DEFAULT((0.00)),
  data_cadastro smalldatetime NOT NULL DEFAULT(getdate()),
  usuario_cadastro_id int NULL,
  data_ultima_alteracao smalldatetime NULL,
  usuario_alteracao_id int NULL,
  CONSTRAINT PK_conta_mesa_adiantamento PRIMARY KEY (conta_mesa_adiantamento_id)
);
CREATE TABLE conta_mesa_itens (
  conta_mesa_itens_id int IDENTITY(1,1) NOT NULL,
  conta_mesa_id int NOT NULL,
  cardapio_id int NOT NULL,
  quantidade decimal (12, 2) NULL DEFAULT 0.00,
  valor_taxa_servico decimal (12, 2) NULL DEFAULT 0.00,
  valor_couvert decimal (12, 2) NULL DEFAULT 0.00,
  valor_desconto decimal (12, 2) NULL DEFAULT 0.00,
  valor_gorjeta decimal (12, 2) NULL DEFAULT 0.00,
  preco_venda decimal (12, 2) NULL DEFAULT 0.00,
  observacoes VARCHAR(300) NULL DEFAULT '',
  data_cadastro smalldatetime NOT NULL DEFAULT getdate(),
  comissao_garcon decimal (15, 2),
  comissao_guia decimal (15, 2),
  status_pedido VARCHAR (1),
  vendedor_id int,
  CONSTRAINT PK_conta_mesa_itens PRIMARY KEY (conta_mesa_itens_id)
);
CREATE TABLE conta_mesa_itens_cancelados (
  conta_mesa_itens_cancelados_id int IDENTITY(1,1) NOT NULL,
  conta_mesa_id int,
  nome_mesa varchar(30),
  produto_id int,
  vendedor_id int,
  quantidade decimal(18,4),
  motivo varchar(255),
  nome_estacao varchar(200),
  caixa_turnos_id int,
  data_cancelamento datetime,
  usuario_id int,
  CONSTRAINT PK_conta_mesa_itens_cancelados PRIMARY KEY (conta_mesa_itens_cancelados_id)
);
CREATE TABLE conta_mesa_itens_pizza (
  conta_mesa_itens_pizza_id int IDENTITY(1,1) NOT FOR REPLICATION NOT NULL,
  conta_mesa_itens_id int NOT NULL,
  cardapio_id int NOT NULL,
  CONSTRAINT PK_conta_mesa_itens_pizza PRIMARY KEY (conta_mesa_itens_pizza_id)
);
CREATE TABLE conta_mesa_pagamentos (
  conta_mesa_pagamentos_id int IDENTITY(1,1) NOT NULL,
  valor decimal (12, 4) NULL DEFAULT 0.0000,
  forma_pagamento_id int NULL,
  conta_mesa_id int NULL,
  troco decimal (12, 4) NULL DEFAULT 0.0000,
  cartao varchar (1) NULL DEFAULT 'N',
  caixa_turnos_id int NULL,
  CONSTRAINT PK_conta_mesa_pagamentos PRIMARY KEY (conta_mesa_pagamentos_id)
);
CREATE TABLE conta_movimentacao (
  conta_movimentacao_id int IDENTITY(1,1) NOT NULL,
  empresa_id int,
  plano_conta_id int,
  conta_bancaria_id int,
  pagamento_id int,
  centro_receita_id int,
  centro_custo_id int,
  data_lancamento datetime,
  valor_debito decimal(14,2),
  valor_credito decimal(14,2),
  observacao varchar(5000),
  historico_id int,
  usuario_cadastro_id int,
  conta_pagar_receber_id int,
  nf_entrada_id int,
  nf_saida_id int,
  data_competencia smalldatetime,
  conta_movimentacao_transferencia_id int,
  forma_pagamento_id int,
  data_ultima_alteracao smalldatetime,
  usuario_alteracao_id int,
  CONSTRAINT PK_conta_movimentacao PRIMARY KEY (conta_movimentacao_id)
);
CREATE TABLE conta_pagar_receber (
  conta_pagar_receber_id int IDENTITY(1,1) NOT NULL,
  tipo varchar(3),
  pessoa_id int,
  plano_conta_id int,
  centro_receita_id int,
  valor_atualizado decimal(15,2),
  departamento_id int,
  tipo_documento_id int,
  nf_entrada_id int,
  nf_saida_id int,
  data_lancamento datetime,
  data_emissao date,
  data_vencimento date,
  data_pagamento datetime,
  data_devolucao date,
  numero_documento varchar(20),
  valor_nota decimal(15,2),
  valor_documento decimal(15,2),
  valor decimal(12,4),
  valor_desconto decimal(12,2),
  valor_juros decimal(15,2),
  valor_pago decimal(15,2),
  conta_bancaria_id int,
  agencia varchar(20),
  banco_id int,
  emitente_id int,
  local_pagamento_id int,
  observacao varchar(5000),
  conciliado varchar(1),
  cheque_devolvido varchar(1),
  receber_pagar varchar(100),
  pagamento_id int,
  forma_pagamento_id int,
  conta_pagar_receber_filha_id int,
  valor_atual decimal(15,2),
  sincronizado varchar(1),
  conta_emitente varchar(15),
  empresa_id int,
  alinea varchar(100) DEFAULT (''),
  boleto_enviado varchar(1) DEFAULT ('N'),
  boleto_impresso varchar(1) DEFAULT ('N'),
  data_hora_baixa smalldatetime,
  situacao varchar(1) DEFAULT ('A'),
  terminal_id int,
  usuario_baixa_id int DEFAULT (0),
  CONSTRAINT PK_conta_pagar_receber PRIMARY KEY (conta_pagar_receber_id)
);
CREATE TABLE conta_pagar_receber_rateio (
  conta_pagar_receber_rateio_id int IDENTITY(1,1) NOT NULL,
  conta_pagar_receber_id int,
  percentual decimal(15,4),
  centro_custo_id int,
  CONSTRAINT PK_conta_pagar_receber_rateio PRIMARY KEY (conta_pagar_receber_rateio_id)
);
CREATE TABLE convenio (
  convenio_id int IDENTITY(1,1) NOT NULL,
  nome_convenio varchar(255),
  usuario_cadastro_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  usuario_alteracao_id int DEFAULT (0),
  CONSTRAINT PK_convenio PRIMARY KEY (convenio_id)
);
CREATE TABLE cor (
  cor_id int IDENTITY(1,1) NOT NULL,
  nome_cor varchar(255),
  ref_cor varchar(100),
  usuario_cadastro_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  nome varchar(200),
  usuario_alteracao_id int,
  CONSTRAINT PK_cor PRIMARY KEY (cor_id)
);
CREATE TABLE credito_pis_cofins (
  credito_pis_cofins_id int IDENTITY(1, 1) NOT NULL,
  cod_cred varchar (10) NULL,
  desc_cred varchar (2000) NULL,
  dt_ini varchar (8) NULL,
  dt_fim varchar (8) NULL,
  CONSTRAINT PK_credito_pis_cofins PRIMARY KEY (credito_pis_cofins_id)
);
CREATE TABLE credito_pressumido_estoque (
  credito_pressumido_estoque_id int IDENTITY(1,1) NOT NULL,
  data_credito smalldatetime NOT NULL,
  valor_total_estoque decimal (15,2) NOT NULL,
  base_calculo_credito decimal (15,2) NOT NULL,
  base_calculo_credito_mensal decimal (15,2) NOT NULL,
  aliquota_pis decimal (15,2) NOT NULL,
  valor_credito_pis decimal (15,2) NOT NULL,
  aliquota_cofins decimal (15,2) NOT NULL,
  valor_credito_cofins decimal (15,2) NOT NULL,
  data_cadastro smalldatetime NOT NULL DEFAULT(getdate()),
  usuario_cadastro_id int NULL,
  data_ultima_alteracao smalldatetime NULL,
  usuario_alteracao_id int NULL,
  empresa_id int NULL,
  CONSTRAINT PK_credito_pressumido_estoque PRIMARY KEY (credito_pressumido_estoque_id)
);
CREATE TABLE cst (
  cod_cst varchar(3) NOT NULL,
  nome_cst varchar(200) NULL,
  usuario_cadastro_id int NULL,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime NULL,
  usuario_alteracao_id int NULL,
  CONSTRAINT PK_cst PRIMARY KEY (cod_cst)
);
CREATE TABLE cst_ipi (
  cod_cst_ipi int,
  nome_ipi varchar(255),
  tipo varchar(1)
);
CREATE TABLE cst_piscofins (
  cst_piscofins_id int IDENTITY(1,1) NOT NULL,
  cod_cst varchar(60),
  descricao_cst varchar(255),
  usuario_cadastro_id int,
  plano_conta_contabil_id int,
  cst varchar(20),
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  tipo varchar(1),
  usuario_alteracao_id int,
  CONSTRAINT PK_cst_piscofins PRIMARY KEY (cst_piscofins_id)
);
CREATE TABLE departamento (
  departamento_id int IDENTITY(1,1) NOT NULL,
  nome_departamento varchar(255),
  usuario_cadastro_id int,
  usuario_alteracao_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  CONSTRAINT PK_departamento PRIMARY KEY (departamento_id)
);
CREATE TABLE emitente (
  emitente_id int IDENTITY(1,1) NOT NULL,
  cpfcnpj_emitente varchar(18),
  nome_emitente varchar(255),
  CONSTRAINT PK_emitente PRIMARY KEY (emitente_id)
);
CREATE TABLE empresa (
  empresa_id int IDENTITY(1,1) NOT NULL,
  nome_empresa varchar(255),
  razao_social varchar(60),
  logradouro varchar(255),
  numero varchar(100),
  complemento varchar(255),
  referencia varchar(255),
  bairro varchar(255),
  cep varchar(10),
  codibge varchar(60),
  email varchar(200),
  telefone varchar(11),
  ie varchar(20),
  im varchar(100),
  cnpj varchar(20),
  cnae varchar(100),
  nfe_versaomanual varchar(100),
  nfe_ambiente varchar(1),
  nfe_nomecertificado varchar(255),
  danfe_imprimirduplicatas varchar(1),
  nfe_timeout varchar(100),
  website varchar(255),
  idtoken varchar(100),
  token varchar(100),
  logo varbinary(max),
  ie_substituto varchar(100),
  suframa varchar(100),
  ind_perfil int,
  ind_ativ int,
  bloquear_venda_nfce varchar(1),
  numeroinicial int,
  serie varchar(4),
  ind_ativ_pis_cofins int,
  ind_nat_pj_pis_cofins varchar (2),
  cnpj_matriz varchar (18),
  numero_inicial_cte int,
  numero_inicial_mdfe int,
  usuario_cadastro_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  guid_rallavik varchar(100),
  usuario_alteracao_id int,
  CONSTRAINT PK_empresa PRIMARY KEY (empresa_id)
);
CREATE TABLE empresa_contabilidade (
  empresa_contabilidade_id int IDENTITY(1,1) NOT NULL,
  empresa_id int,
  nome_contador varchar(255),
  cnpj_empresa_contabilidade varchar(60),
  cpf_empresa_contabilidade varchar(60),
  crc_empresa_contabilidade varchar(100),
  logradouro_empresa_contabilidade varchar(255),
  numero_empresa_contabilidade varchar(100),
  complemento_empresa_contabilidade varchar(255),
  referencia_empresa_contabilidade varchar(255),
  bairro_empresa_contabilidade varchar(255),
  cep_empresa_contabilidade varchar(60),
  codibge_empresa_contabilidade varchar(60),
  email_empresa_contabilidade varchar(255),
  telefone_empresa_contabilidade varchar(60),
  CONSTRAINT PK_empresa_contabilidade PRIMARY KEY (empresa_contabilidade_id)
);
CREATE TABLE enquadramento_ipi (
  cod_enquadramento_ipi int,
  nome_enquadramento_ipi varchar(255)
);
CREATE TABLE entrega (
  entrega_id int IDENTITY(1,1) NOT NULL,
  nf_saida_id int,
  cupom_fiscal_id int,
  data_previsao_entrega datetime,
  produto_id int,
  quantidade decimal(18,4),
  usuario_cadastro_id int,
  pessoa_id int,
  quantidade_entregue decimal(15,4),
  empresa_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  status_entrega varchar(1),
  tipo_cliente varchar(1),
  tipo_fabricante varchar(1),
  tipo_fornecedor varchar(1),
  tipo_vendedor varchar(1),
  usuario_alteracao_id int DEFAULT (0),
  CONSTRAINT PK_entrega PRIMARY KEY (entrega_id)
);
CREATE TABLE entrega_item (
  entrega_item_id int IDENTITY(1,1) NOT NULL,
  entrega_id int,
  quantidade decimal(18,4),
  data_entrega date,
  observacao varchar(5000),
  status_entrega varchar(1),
  produto_id int,
  usuario_cadastro_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  usuario_alteracao_id int DEFAULT (0),
  CONSTRAINT PK_entrega_item PRIMARY KEY (entrega_item_id)
);
CREATE TABLE estado (
  estado_id int NOT NULL,
  sigla_estado varchar(2) NOT NULL,
  aliquota_interestadual decimal(15,2) NOT NULL DEFAULT (0),
  CONSTRAINT PK_estado PRIMARY KEY (estado_id)
);
CREATE TABLE etiquetas_modelo (
  etiquetas_modelo_id int IDENTITY(1,1) NOT NULL,
  nome_etiquetas_modelo varchar(255),
  tipo_impressao varchar(100),
  CONSTRAINT PK_etiquetas_modelo PRIMARY KEY (etiquetas_modelo_id)
);
CREATE TABLE familia_preco (
  familia_preco_id int IDENTITY(1,1) NOT NULL,
  nome_familia_preco varchar(255),
  CONSTRAINT PK_familia_preco PRIMARY KEY (familia_preco_id)
);
CREATE TABLE familia_preco_produto (
  familia_preco_produto_id int IDENTITY(1,1) NOT NULL,
  familia_preco_id int,
  produto_id int,
  CONSTRAINT PK_familia_preco_produto PRIMARY KEY (familia_preco_produto_id)
);
CREATE TABLE filasyncnuvem (
  chave varchar(60),
  empresa_id int,
  nome_tabela varchar(255),
  operacao varchar(100),
  seq bigint IDENTITY(1,1) NOT NULL,
  data datetime NOT NULL DEFAULT (getdate()),
  CONSTRAINT PK_filasyncnuvem PRIMARY KEY (seq)
);
CREATE TABLE filasyncnuvemstatus (
  consumidor_id varchar(60),
  empresa_id int,
  ultimo_seq_sincronizado bigint,
  data_ultima_sincronizacao datetime,
  status varchar(100),
  mensagem varchar(max)
);
CREATE TABLE forma_pagamento (
  forma_pagamento_id int IDENTITY(1,1) NOT NULL,
  nome_forma_pagamento varchar(255),
  plano_conta_venda_id int,
  centro_receita_venda_id int,
  conta_bancaria_venda_id int,
  plano_conta_compra_id int,
  centro_custo_compra_id int,
  conta_bancaria_compra_id int,
  plano_conta_pagamento_id int,
  centro_custo_pagamento_id int,
  conta_bancaria_pagamento_id int,
  hitorico_pagamento_id int,
  plano_conta_recebimento_id int,
  centro_receita_recebimento_id int,
  conta_bancaria_recebimento_id int,
  hitorico_recebimento_id int,
  exibir_conta_pagamento varchar(1),
  exibir_conta_recebimento varchar(1),
  tecla_fechamento varchar(100),
  tef varchar(1),
  cartao varchar(1),
  destino varchar(1),
  departamento_venda_id int,
  departamento_compra_id int,
  departamento_recebimento_id int,
  departamento_pagamento_id int,
  tipo_documento_id_compra_id int,
  tipo_documento_id_recebimento_id int,
  tipo_documento_id_pagamento_id int,
  tipo_documento_id_venda_id int,
  troco varchar(1),
  tipo VARCHAR(1),
  valor_minimo_venda DECIMAL (15,2),
  inativo varchar(1),
  CONSTRAINT PK_forma_pagamento PRIMARY KEY (forma_pagamento_id)
);
CREATE TABLE forma_pagamento_cartao (
  forma_pagamento_cartao_id int IDENTITY(1,1) NOT NULL,
  forma_pagamento_id int,
  bandeira_cartao_id int,
  CONSTRAINT PK_forma_pagamento_cartao PRIMARY KEY (forma_pagamento_cartao_id)
);
CREATE TABLE formata_grade (
  formata_grade_id int IDENTITY(1,1) NOT NULL,
  nome_form varchar(60) NOT NULL,
  NomeColuna varchar(100) NULL,
  TamanhoColuna varchar(10) NULL,
  FormatoColuna varchar(20) NULL,
  InvisivelColuna varchar(1) NULL,
  TravarColuna varchar(1) NULL,
  AlinharColuna varchar(1) NULL,
  nome_campo varchar(1000) NULL,
  ordem int NULL,
  CONSTRAINT PK_formata_grade PRIMARY KEY (formata_grade_id)
);
CREATE TABLE gado (
  gado_id int IDENTITY(1,1) NOT NULL,
  nome_gado varchar(255),
  valor decimal(12,4),
  data date,
  CONSTRAINT PK_gado PRIMARY KEY (gado_id)
);
CREATE TABLE genero_sped (
  genero_sped_id int IDENTITY(1,1) NOT NULL,
  cod_genero_sped varchar(60),
  nome_genero_sped varchar(255),
  usuario_cadastro_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  usuario_alteracao_id int,
  CONSTRAINT PK_genero_sped PRIMARY KEY (genero_sped_id)
);
CREATE TABLE grade_movimento (
  grade_movimento_id int IDENTITY(1,1) NOT NULL,
  produto_grade_id int,
  quantidade decimal(18,4),
  nf_entrada_id int,
  nf_saida_id int,
  pre_venda varchar(100),
  CONSTRAINT PK_grade_movimento PRIMARY KEY (grade_movimento_id)
);
CREATE TABLE grau_sangue (
  grau_sangue_id int IDENTITY(1,1) NOT NULL,
  nome_grau_sangue varchar(255),
  usuario_cadastro_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  usuario_alteracao_id int,
  CONSTRAINT PK_grau_sangue PRIMARY KEY (grau_sangue_id)
);
CREATE TABLE grupo (
  grupo_id int IDENTITY(1,1) NOT NULL,
  empresa_id int,
  nome_grupo varchar(255),
  usuario_cadastro_id int,
  margem_maxima decimal(15,2) DEFAULT (0),
  margem_minima decimal(15,2) DEFAULT (0),
  margem_padrao decimal(15,2) DEFAULT (0),
  exiber_cardapio varchar (1),
  codgrupo int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  guid_pos varchar(100),
  guid_rallavik varchar(100),
  usuario_alteracao_id int,
  CONSTRAINT PK_grupo PRIMARY KEY (grupo_id)
);
CREATE TABLE grupo_tributacao (
  grupo_tributacao_id int IDENTITY(1,1) NOT NULL,
  nome_grupo varchar(255),
  aliquota_ecf_id int,
  usuario_cadastro_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  usuario_alteracao_id int,
  CONSTRAINT PK_grupo_tributacao PRIMARY KEY (grupo_tributacao_id)
);
CREATE TABLE grupo_usuario (
  grupo_usuario_id int IDENTITY(1,1) NOT NULL,
  nome_grupo_usuario varchar(255),
  tipo_sistema varchar(1),
  CONSTRAINT PK_grupo_usuario PRIMARY KEY (grupo_usuario_id)
);
CREATE TABLE grupo_usuario_permissao (
  grupo_usuario_permissao_id int IDENTITY(1,1) NOT NULL,
  grupo_usuario_id int,
  nome_form varchar(60),
  insere varchar(1),
  atualiza varchar(1),
  deleta varchar(1),
  consulta varchar(60),
  relatorio varchar(1),
  auditoria varchar(1),
  nome varchar(200),
  permitir varchar(1),
  CONSTRAINT PK_grupo_usuario_permissao PRIMARY KEY (grupo_usuario_permissao_id)
);
CREATE TABLE guia (
  guia_id int IDENTITY(1,1) NOT NULL,
  nome varchar (50) NOT NULL,
  telefone varchar (11) NULL,
  comissao DECIMAL(15,2) NULL,
  data_cadastro smalldatetime NOT NULL DEFAULT(getdate()),
  usuario_cadastro_id int NULL,
  data_ultima_alteracao smalldatetime NULL,
  usuario_alteracao_id int NULL,
  CONSTRAINT PK_guia PRIMARY KEY (guia_id)
);
CREATE TABLE historico (
  historico_id int IDENTITY(1,1) NOT NULL,
  nome_historico varchar(255),
  usuario_cadastro_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  usuario_alteracao_id int,
  CONSTRAINT PK_historico PRIMARY KEY (historico_id)
);
CREATE TABLE historico_atualizacoes (
  historico_atualizacoes_id int IDENTITY(1,1) NOT NULL,
  descricao varchar (5000) NOT NULL,
  visto varchar(1) DEFAULT 'N',
  data_hora smalldatetime NOT NULL DEFAULT (getdate()),
  sequencial int NOT NULL,
  CONSTRAINT PK_historico_atualizacoes PRIMARY KEY (historico_atualizacoes_id)
);
CREATE TABLE historico_transferencia_mesa (
  historico_transferencia_mesa_id int IDENTITY(1, 1) NOT NULL,
  nome_mesa_origem varchar (30) NOT NULL,
  nome_mesa_destino varchar (30) NOT NULL,
  conta_origem_id int NOT NULL,
  conta_destino_id int NOT NULL,
  data_cadastro smalldatetime NOT NULL DEFAULT(getdate()),
  usuario_cadastro_id int NULL,
  CONSTRAINT PK_historico_transferencia_mesa PRIMARY KEY (historico_transferencia_mesa_id)
);
CREATE TABLE historico_transferencia_mesa_itens (
  historico_transferencia_mesa_itens_id int IDENTITY(1,1) NOT NULL,
  historico_transferencia_mesa_id int NOT NULL,
  cardapio_id int NOT NULL,
  CONSTRAINT PK_historico_transferencia_mesa_itens PRIMARY KEY (historico_transferencia_mesa_itens_id)
);
CREATE TABLE ia_configuracao (
  id int IDENTITY(1,1) NOT NULL,
  empresa_id int,
  api_key_encrypted varchar(500),
  provider varchar(100),
  modelo_padrao varchar(60),
  modelo_simples varchar(60),
  base_url varchar(255),
  max_tokens int,
  ativo bit NOT NULL DEFAULT (1),
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  CONSTRAINT PK_ia_configuracao PRIMARY KEY (id)
);
CREATE TABLE ia_interpretacao_cache (
  id int IDENTITY(1,1) NOT NULL,
  empresa_id int,
  pergunta_normalizada varchar(100),
  consulta varchar(60),
  parametros_json varchar(500),
  termo_relativo_tempo bit,
  qtd_usos int,
  data_criacao datetime,
  data_ultimo_uso datetime,
  CONSTRAINT PK_ia_interpretacao_cache PRIMARY KEY (id)
);
CREATE TABLE ia_log_processamento (
  id int IDENTITY(1,1) NOT NULL,
  empresa_id int,
  chave_nfe varchar(44),
  numero_nota int,
  serie varchar(5),
  fornecedor_id int,
  razao_social_emitente varchar(255),
  cnpj_emitente varchar(60),
  valor_nf decimal(12,2),
  total_itens int,
  itens_associados_auto int,
  itens_associados_ia int,
  itens_sem_associacao int,
  confianca_media decimal(15,2),
  nf_entrada_id int,
  status varchar(100),
  erro_mensagem nvarchar(500),
  custo_ia_usd decimal(15,2),
  data_finalizacao datetime,
  data_processamento datetime,
  CONSTRAINT PK_ia_log_processamento PRIMARY KEY (id)
);
CREATE TABLE ia_mapeamento_produtos (
  id int IDENTITY(1,1) NOT NULL,
  fornecedor_id int,
  codigo_fornecedor varchar(60),
  descricao_fornecedor varchar(255),
  ean_fornecedor varchar(100),
  ncm_fornecedor varchar(60),
  produto_id int,
  nome_produto_interno varchar(255),
  ean_produto_interno varchar(100),
  confianca decimal(15,2),
  confirmado_por_usuario bit,
  origem varchar(150),
  data_ultima_utilizacao datetime,
  vezes_utilizado int NOT NULL DEFAULT (0),
  data_aprendizado datetime NOT NULL DEFAULT (getdate()),
  CONSTRAINT PK_ia_mapeamento_produtos PRIMARY KEY (id)
);
CREATE TABLE ibpt (
  ibpt_id int IDENTITY(1,1) NOT NULL,
  codigo varchar(60),
  ex varchar(100),
  tipo varchar(1),
  descricao varchar(100),
  nacionalfederal decimal(15,2),
  importadosfederal decimal(15,2),
  estadual decimal(15,2),
  municipal decimal(15,2),
  vigenciainicio datetime,
  vigenciafim datetime,
  chave varchar(60),
  versao varchar(100),
  fonte varchar(100),
  usuario_cadastro_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  ncm varchar(8),
  usuario_alteracao_id int,
  CONSTRAINT PK_ibpt PRIMARY KEY (ibpt_id)
);
CREATE TABLE impressora (
  impressora_id int IDENTITY(1,1) NOT NULL,
  setor_id int,
  nome_impressora varchar (50) NOT NULL,
  caminho_impressora varchar (100) NOT NULL,
  data_cadastro smalldatetime NOT NULL DEFAULT(getdate()),
  usuario_cadastro_id int NULL,
  data_ultima_alteracao smalldatetime NULL,
  usuario_alteracao_id int NULL,
  CONSTRAINT PK_impressora PRIMARY KEY (impressora_id)
);
CREATE TABLE inventario (
  inventario_id int IDENTITY(1,1) NOT NULL,
  data_inventario date NOT NULL,
  nome_inventario varchar (80) NOT NULL,
  data_cadastro smalldatetime NOT NULL DEFAULT(getdate()),
  usuario_cadastro_id int NULL,
  data_ultima_alteracao smalldatetime NULL,
  usuario_alteracao_id int NULL,
  empresa_id int NULL DEFAULT((1)),
  CONSTRAINT PK_inventario PRIMARY KEY (inventario_id)
);
CREATE TABLE inventario_produto (
  inventario_produto_id int IDENTITY(1,1) NOT NULL,
  inventario_id int NOT NULL,
  produto_id int NOT NULL,
  preco_custo decimal (15, 4) NULL DEFAULT((0)),
  quantidade decimal (15, 4) NULL DEFAULT((0)),
  usuario_cadastro_id int,
  CONSTRAINT PK_inventario_produto PRIMARY KEY (inventario_produto_id)
);
CREATE TABLE locador (
  locador_id int IDENTITY(1,1) NOT NULL,
  nome_locador varchar(255),
  endereco varchar(255),
  bairro varchar(255),
  cidade varchar(100),
  uf varchar(2),
  telefone varchar(11),
  cpf_cnpj varchar(60),
  instagram varchar(100),
  observacao varchar(5000),
  ramo_atividade_id int,
  CONSTRAINT PK_locador PRIMARY KEY (locador_id)
);
CREATE TABLE locador_movimento_hora (
  locador_movimento_hora_id int IDENTITY(1,1) NOT NULL,
  locador_venda_hora_id int,
  data_movimento date,
  quantidade decimal(18,4),
  data_venda datetime,
  observacao varchar(5000),
  CONSTRAINT PK_locador_movimento_hora PRIMARY KEY (locador_movimento_hora_id)
);
CREATE TABLE locador_venda_hora (
  locador_venda_hora_id int IDENTITY(1,1) NOT NULL,
  locador_id int,
  data_venda datetime,
  quantidade decimal(18,4),
  valor decimal(12,4),
  observacao varchar(5000),
  quantidade_usada decimal(15,4) DEFAULT (0),
  CONSTRAINT PK_locador_venda_hora PRIMARY KEY (locador_venda_hora_id)
);
CREATE TABLE local_estoque (
  local_estoque_id int IDENTITY(1,1) NOT NULL,
  nome varchar(200),
  empresa_id int,
  usuario_cadastro_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  usuario_alteracao_id int,
  CONSTRAINT PK_local_estoque PRIMARY KEY (local_estoque_id)
);
CREATE TABLE local_pagamento (
  local_pagamento_id int IDENTITY(1,1) NOT NULL,
  nome_local_pagamento varchar(255),
  usuario_cadastro_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  usuario_alteracao_id int,
  CONSTRAINT PK_local_pagamento PRIMARY KEY (local_pagamento_id)
);
CREATE TABLE login (
  login_id int IDENTITY(1,1) NOT NULL,
  pessoa_id int,
  nome_login varchar(255),
  senha varchar(200),
  grupo_usuario_retaguarda_id int,
  grupo_usuario_nfce_id int,
  supervisor varchar(1),
  operador varchar(1),
  administrador varchar(1),
  inativo VARCHAR (1),
  guid_usuario_pos varchar(100),
  CONSTRAINT PK_login PRIMARY KEY (login_id)
);
CREATE TABLE login_senhas (
  login_senhas_id int IDENTITY(1,1) NOT NULL,
  pessoa_id int,
  senha varchar(200),
  data date,
  CONSTRAINT PK_login_senhas PRIMARY KEY (login_senhas_id)
);
CREATE TABLE lote (
  lote_id int IDENTITY(1,1) NOT NULL,
  nome_lote varchar(255),
  usuario_cadastro_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  usuario_alteracao_id int,
  CONSTRAINT PK_lote PRIMARY KEY (lote_id)
);
CREATE TABLE manifestacao_nota (
  manifestacao_nota_id int IDENTITY(1,1) NOT NULL,
  chave_nfe varchar (44) NOT NULL,
  serie varchar (5) NOT NULL DEFAULT(''),
  numero_nota int NOT NULL DEFAULT((0)),
  cpfcnpj_emitente varchar (18) NOT NULL,
  razao_social varchar (60) NOT NULL,
  ie varchar (20) NULL,
  data_emissao date NOT NULL,
  tipo_operacao varchar(30),
  valor_nf decimal (12, 2) NOT NULL DEFAULT((0.00)),
  situacao_nfe varchar(30) NOT NULL DEFAULT(''),
  nsu varchar(15) NOT NULL,
  aceito varchar (1) NOT NULL default 'N',
  data_cadastro smalldatetime NOT NULL DEFAULT(getdate()),
  usuario_cadastro_id int NOT NULL,
  empresa_id int,
  natureza_operacao varchar(100),
  nota_lancada varchar(1) DEFAULT ('N'),
  xml_envio nvarchar(max),
  CONSTRAINT PK_manifestacao_nota PRIMARY KEY (manifestacao_nota_id)
);
CREATE TABLE menu (
  menu_id int IDENTITY(1,1) NOT NULL,
  nome_menu varchar(100) NULL,
  codigo_pai varchar(20) NULL,
  codigo_menu varchar(20) NULL,
  projeto varchar(10) NULL,
  nome_form varchar(60) NULL,
  form_padrao varchar(60) NULL,
  modulo varchar(20) NULL,
  image_index int NULL,
  CONSTRAINT PK_menu PRIMARY KEY (menu_id)
);
CREATE TABLE menu_permissao (
  menu_permissao_id int IDENTITY(1,1) NOT NULL,
  login_id int NOT NULL,
  insere varchar(1) NULL,
  atualiza varchar(1) NULL,
  deleta varchar(1) NULL,
  consulta varchar(1) NULL,
  relatorio varchar(1) NULL,
  auditoria varchar(1) NULL,
  nome_form varchar(60) NULL,
  nome varchar(200) NULL,
  CONSTRAINT PK_menu_permissao PRIMARY KEY (menu_permissao_id)
);
CREATE TABLE mesa (
  mesa_id int IDENTITY(1,1) NOT NULL,
  setor_id int NULL DEFAULT 0,
  consumacao_minina decimal (15,2) NULL DEFAULT 0.00,
  taxa_servico decimal (15,2) NULL DEFAULT 0.00,
  couvert decimal (15,2) NULL DEFAULT 0.00,
  atendimento_balcao varchar(1) DEFAULT '',
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  usuario_cadastro_id int NULL,
  data_ultima_alteracao smalldatetime NULL,
  usuario_alteracao_id int NULL,
  mesa_criada VARCHAR(1),
  nome_mesa VARCHAR(30),
  status_mesa VARCHAR(1),
  CONSTRAINT PK_mesa PRIMARY KEY (mesa_id)
);
CREATE TABLE motivo_perda (
  motivo_perda_id int IDENTITY(1,1) NOT NULL,
  descricao varchar(100),
  inativo varchar(1),
  CONSTRAINT PK_motivo_perda PRIMARY KEY (motivo_perda_id)
);
CREATE TABLE movimenta_estoque (
  movimenta_estoque_id int IDENTITY(1,1) NOT NULL,
  empresa_id int,
  local_estoqueid int,
  produto_id int,
  operacao_movimenta_estoque_id int,
  estoque_anterior decimal(15,4),
  quantidade decimal(18,4),
  preco_custo decimal(15,4),
  historico varchar(100),
  usuario_cadastro_id int,
  data_movimento smalldatetime,
  nf_entrada_id int,
  nf_saida_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  hora_cadastro time,
  CONSTRAINT PK_movimenta_estoque PRIMARY KEY (movimenta_estoque_id)
);
CREATE TABLE natureza_base_calculo_pis_cofins (
  natureza_base_calculo_pis_cofins_id int IDENTITY(1, 1) NOT NULL,
  natureza_base_calculo_pis_cofins varchar (3) NOT NULL,
  nome_natureza_base_calculo_pis_cofins varchar (300) NOT NULL,
  CONSTRAINT PK_natureza_base_calculo_pis_cofins PRIMARY KEY (natureza_base_calculo_pis_cofins_id)
);
CREATE TABLE natureza_operacao (
  natureza_operacao_id int IDENTITY(1,1) NOT NULL,
  nome_natureza varchar(100),
  tipo varchar(1),
  operacao varchar(100),
  CONSTRAINT PK_natureza_operacao PRIMARY KEY (natureza_operacao_id)
);
CREATE TABLE natureza_receita_sped (
  natureza_receita_sped_id int IDENTITY(1,1) NOT NULL,
  tipo_pis_cofins_id int,
  codigo_natureza_receita varchar(60),
  nome_natureza_receita varchar(255),
  data_inicial date,
  data_final date,
  ncm varchar(8),
  ncm_excecao varchar(100),
  unidade varchar(100),
  aliquota_pis_quantidade int,
  aliquota_pis_percentual decimal(15,4),
  aliquota_cofins_quantidade int,
  aliquota_cofins_percentual decimal(15,4),
  importada varchar(1),
  CONSTRAINT PK_natureza_receita_sped PRIMARY KEY (natureza_receita_sped_id)
);
CREATE TABLE ncm (
  ncm_id int IDENTITY(1,1) NOT NULL,
  cod_ncm varchar(60),
  nome_ncm varchar(255),
  usuario_cadastro_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  unidade varchar(100),
  usuario_alteracao_id int,
  CONSTRAINT PK_ncm PRIMARY KEY (ncm_id)
);
CREATE TABLE ncm_nao_tributado (
  ncm_nao_tributado_id int IDENTITY(1,1) NOT NULL,
  cod_ncm varchar(60),
  nome_ncm_nao_tributado varchar(255),
  usuario_cadastro_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  hora_cadastro time,
  hora_ultima_alteracao time,
  usuario_alteracao_id int,
  CONSTRAINT PK_ncm_nao_tributado PRIMARY KEY (ncm_nao_tributado_id)
);
CREATE TABLE nf_entrada (
  nf_entrada_id int IDENTITY(1,1) NOT NULL,
  empresaid int,
  natureza_operacao_id int,
  data_emissao date,
  data_entrada datetime,
  fornecedor_id int,
  chavenfe varchar(50),
  numero_nota int,
  serie varchar(5),
  subserie varchar(60),
  valor_produtos decimal(15,2),
  valor_frete decimal(15,2),
  valor_ipi decimal(15,2),
  valor_despesas decimal(15,2),
  valor_seguro decimal(15,2),
  valor_desconto decimal(15,2),
  valor_icms decimal(15,2),
  valor_icms_st decimal(15,2),
  valor_iss decimal(15,2),
  valor_pis decimal(15,2),
  valor_cofins decimal(15,2),
  valor_inss decimal(15,2),
  valor_bonificacao decimal(15,2),
  valor_despesa_financeira decimal(15,2),
  valor_diferenca decimal(15,2),
  valor_nf decimal(15,2),
  base_icms decimal(15,2),
  base_icms_st decimal(15,2),
  base_pis decimal(15,2),
  base_cofins decimal(15,2),
  substituicao_tributacao_nao_incluso_nf varchar(1),
  frete_naoincluso_nf varchar(1),
  despesa_naoincluso_nf varchar(1),
  seguro_naoincluso_nf varchar(1),
  desconto_naoincluso_nf varchar(1),
  ipi_naoincluso_baseicms varchar(1),
  frete_naoincluso_baseicms varchar(1),
  despesa_naoincluso_baseicms varchar(1),
  nf_importada varchar(1),
  observacao varchar(5000),
  status_nf_entrada varchar(1),
  usuario_cadastro_id int,
  modelo varchar(2),
  valor_frete_digitado decimal(15,2),
  valor_despesas_digitado decimal(15,2),
  valor_seguro_digitado decimal(15,2),
  nf_saida_id INT,
  valor_desconto_digitado decimal(15,2),
  base_fcp DECIMAL (15, 2),
  base_fcp_st DECIMAL (15, 2),
  valor_fcp DECIMAL (15, 2),
  valor_fcp_st DECIMAL (15, 2),
  valor_icms_desonerado DECIMAL (15, 4),
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  naocalcularbasecalculo varchar(100),
  ratear_desconto varchar(100),
  ratear_despesa varchar(100),
  ratear_frete varchar(100),
  ratear_seguro varchar(100),
  remarcou_preco varchar(1) DEFAULT ('N'),
  usuario_alteracao_id int,
  CONSTRAINT PK_nf_entrada PRIMARY KEY (nf_entrada_id)
);
CREATE TABLE nf_entrada_conhecimento_frete (
  nf_entrada_conhecimento_frete_id int IDENTITY(1,1) NOT NULL,
  nf_entrada_id int,
  data_emissao date,
  data_entrada datetime,
  numero_nota int,
  serie varchar(5),
  subserie varchar(60),
  transportador_id int,
  cfop varchar(4),
  valor_icms decimal(14,2),
  valor_nf decimal(12,2),
  base_icms decimal(15,2),
  aliquota_icms decimal(14,2),
  valor_outras decimal(15,2),
  valor_isentas decimal(15,2),
  modelo varchar(2),
  chavenfe varchar(50),
  CONSTRAINT PK_nf_entrada_conhecimento_frete PRIMARY KEY (nf_entrada_conhecimento_frete_id)
);
CREATE TABLE nf_entrada_itens (
  nf_entrada_itens_id int IDENTITY(1,1) NOT NULL,
  nf_entrada_id int,
  produto_id int,
  ref_fornecedor varchar(100),
  unidademedida_id int,
  quantidade decimal(15,4),
  quantidade_embalagem decimal(15,4),
  preco_custo_fornecedor decimal(18,4),
  preco_custo_descontado decimal(15,4),
  preco_custo_liquido decimal(15,4),
  preco_custo_final decimal(15,4),
  preco_venda_atual decimal(15,2),
  preco_venda_sugerido decimal(15,2),
  margem_padrao decimal(15,2),
  margem_lucro decimal(15,4),
  markup decimal(15,4),
  valor_frete decimal(15,2),
  valor_ipi decimal(15,2),
  valor_despesas decimal(15,2),
  valor_seguro decimal(15,2),
  valor_desconto decimal(12,2),
  valor_icms decimal(14,2),
  valor_iss decimal(15,2),
  valor_pis decimal(14,2),
  valor_cofins decimal(14,2),
  valor_inss decimal(15,2),
  valor_bonificacao decimal(15,2),
  valor_despesa_financeira decimal(15,2),
  valor_icms_st decimal(15,2),
  valor_pauta_fiscal decimal(15,2),
  valor_antecipacao_parcial decimal(15,2),
  valor_simples_nacional decimal(15,2),
  percentual_frete decimal(15,4),
  percentual_ipi decimal(15,4),
  percentual_despesas decimal(15,4),
  percentual_seguro decimal(15,4),
  percentual_desconto decimal(15,4),
  percentual_mva decimal(15,4),
  percentual_inss decimal(15,4),
  percentual_antecipacao_parcial decimal(15,4),
  percentual_despesa_financeira decimal(15,4),
  aliquota_icms_credito decimal(15,4),
  aliquota_icms_debito decimal(15,4),
  aliquota_icms_st_credito decimal(15,4),
  aliquota_icms_st_debito decimal(15,4),
  aliquota_iss decimal(15,4),
  aliquota_pis decimal(14,2),
  aliquota_cofins decimal(14,2),
  aliquota_simples_nacional decimal(15,4),
  base_calc_simples_nacional decimal(15,2),
  base_calc_icms decimal(15,2),
  base_calc_icms_st decimal(15,2),
  base_pis decimal(15,2),
  base_cofins decimal(15,2),
  cfop varchar(4),
  cst varchar(20),
  cst_pis_cofins varchar(60),
  tipo_pis_cofins_id int,
  cod_natureza_receita varchar(10),
  reducao_base_caulculo decimal(15,2),
  local_estoque_id int,
  marcacao_preco varchar(1),
  data_validade date,
  valor_total decimal(12,2),
  margem_lucro2 decimal(15,4),
  natureza_base_calculo_pis_cofins varchar (3),
  tipo_credito_pis_cofins varchar(3),
  conferido varchar (1),
  quantidade_unitaria decimal(12, 4),
  numero_item int,
  lote varchar(20),
  base_fcp DECIMAL (15, 4),
  base_fcp_st DECIMAL (15, 4),
  valor_fcp DECIMAL (15, 4),
  valor_fcp_st DECIMAL (15, 4),
  aliquota_fcp DECIMAL (15, 2),
  aliquota_fcp_st DECIMAL (15, 2),
  valor_icms_desonerado DECIMAL (15, 4),
  cbs_credito_valor decimal(15,2) DEFAULT (0),
  cbs_ibs_base decimal(15,2) DEFAULT (0),
  cbs_valor decimal(15,2) DEFAULT (0),
  consolida_estoque varchar(1) DEFAULT ('N'),
  ibs_credito_valor_mun decimal(15,2) DEFAULT (0),
  ibs_credito_valor_uf decimal(15,2) DEFAULT (0),
  ibs_valor_diferimento_mun decimal(15,2) DEFAULT (0),
  ibs_valor_diferimento_uf decimal(15,2) DEFAULT (0),
  ibs_valor_mun decimal(15,2) DEFAULT (0),
  ibs_valor_tributo_dev_mun decimal(15,2) DEFAULT (0),
  ibs_valor_tributo_dev_uf decimal(15,2) DEFAULT (0),
  ibs_valor_uf decimal(15,2) DEFAULT (0),
  is_base_valor decimal(15,2) DEFAULT (0),
  is_valor decimal(15,2) DEFAULT (0),
  quantidade_anterior decimal(15,4) DEFAULT (0),
  CONSTRAINT PK_nf_entrada_itens PRIMARY KEY (nf_entrada_itens_id)
);
CREATE TABLE nf_entrada_pagamentos (
  entrada_pagamentos_id int IDENTITY(1,1) NOT NULL,
  valor decimal(12,4),
  forma_pagamento_id int,
  nf_entrada_id int,
  CONSTRAINT PK_nf_entrada_pagamentos PRIMARY KEY (entrada_pagamentos_id)
);
CREATE TABLE nf_saida (
  nf_saida_id int IDENTITY(1,1) NOT NULL,
  balanco_id int,
  base_cofins decimal(15,2) DEFAULT (0),
  base_icms decimal(15,2) DEFAULT (0),
  base_icms_st decimal(15,2) DEFAULT (0),
  base_pis decimal(15,2) DEFAULT (0),
  chavenfe varchar(50),
  compra_gov_predutor decimal(15,2) DEFAULT (0),
  compra_gov_tp_ent tinyint,
  compra_gov_tp_oper tinyint,
  consumidor_final bit,
  cpfcnpj varchar(60),
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_emissao date,
  data_saida datetime,
  data_ultima_alteracao smalldatetime,
  destino_uf varchar(100),
  emissao_data datetime,
  empresa_id int,
  empresaid int,
  fcpufdest decimal(15,2) DEFAULT (0),
  finnfe varchar(1),
  guid_pos varchar(100),
  status_pos varchar(1),
  caixa_turnos_id int DEFAULT (0),
  icmsufdest decimal(15,2) DEFAULT (0),
  icmsufremet decimal(15,2) DEFAULT (0),
  ind_compra_gov bit,
  indfinal varchar(1),
  indpres varchar(1),
  inf_adfisco varchar(100),
  modelo varchar(2),
  natureza_operacao_id int,
  nf_id bigint,
  nome_pessoa varchar(150),
  numero_nota int,
  observacao varchar(5000),
  orcamento_id int,
  pessoa_id int,
  pre_venda_id int,
  protocolo_sefaz varchar(20),
  recibo_sefaz varchar(15),
  rota_id int,
  serie varchar(5),
  sincronizado varchar(1) DEFAULT ('N'),
  status_nf_entrada varchar(1),
  status_nf_saida varchar(1),
  status_sefaz int,
  subserie varchar(60),
  terminal_id int,
  tipo_frete varchar(1),
  tipo_venda_id int,
  usuario_alteracao_id int,
  usuario_cadastro_id int,
  valor_cofins decimal(14,2) DEFAULT (0),
  valor_desconto decimal(15,2) DEFAULT (0),
  valor_despesas decimal(15,2) DEFAULT (0),
  valor_frete decimal(15,2),
  valor_icms decimal(14,2) DEFAULT (0),
  valor_icms_st decimal(15,2) DEFAULT (0),
  valor_ipi decimal(15,2) DEFAULT (0),
  valor_nf decimal(15,2) DEFAULT (0),
  valor_pis decimal(14,2) DEFAULT (0),
  valor_produtos decimal(15,2) DEFAULT (0),
  valor_seguro decimal(15,2) DEFAULT (0),
  vendedor_id int,
  xml_cancelamento nvarchar (max),
  xml_envio nvarchar(max),
  xml_retorno varchar(max),
  valor_iss decimal(15,2) NULL DEFAULT (0),
  valor_diferenca decimal(15,2) NULL DEFAULT (0),
  nf_importada varchar(1) NULL DEFAULT ('N'),
  tpEmis varchar(1) NULL,
  xJust varchar(255) NULL,
  dhCont varchar(30) NULL,
  ipi_naoincluso_baseicms varchar(1) NULL,
  frete_naoincluso_baseicms varchar(1) NULL,
  despesa_naoincluso_baseicms varchar(1) NULL,
  seguro_naoincluso_baseicms varchar(1) NULL,
  valor_frete_digitado decimal(15,2) NULL DEFAULT (0),
  valor_despesas_digitado decimal(15,2) NULL DEFAULT (0),
  valor_seguro_digitado decimal(15,2) NULL DEFAULT (0),
  valor_desconto_digitado decimal(15,2) NULL DEFAULT (0),
  substituicao_tributacao_nao_incluso_nf varchar(1) NULL,
  frete_naoincluso_nf varchar(1) NULL,
  despesa_naoincluso_nf varchar(1) NULL,
  seguro_naoincluso_nf varchar(1) NULL,
  descontar_icms_desonerado varchar(1) NULL,
  CONSTRAINT PK_nf_saida PRIMARY KEY (nf_saida_id)
);
CREATE TABLE nf_saida_buyhelp (
  nf_saida_id int,
  codigo_cesta varchar(60),
  valor_desconto decimal(12,2)
);
CREATE TABLE nf_saida_entrega (
  nf_saida_entrega_id int IDENTITY(1,1) NOT NULL,
  nf_saida_id int,
  cep varchar(10),
  codcidade varchar(60),
  endereco varchar(255),
  numero varchar(100),
  bairro varchar(255),
  referencia varchar(255),
  complemento varchar(255),
  telefone varchar(11),
  valor_entrega decimal(15,2),
  nome_cliente varchar(60),
  CONSTRAINT PK_nf_saida_entrega PRIMARY KEY (nf_saida_entrega_id)
);
CREATE TABLE nf_saida_eventos (
  nf_saida_eventos_id int IDENTITY(1,1) NOT NULL,
  observacao VARCHAR(3000),
  nf_saida_id INT NOT NULL,
  fuso_horario VARCHAR(30),
  data_hora VARCHAR(30),
  uf VARCHAR(2),
  tipo_evento VARCHAR(30),
  usuario_cadastro_id int,
  CONSTRAINT PK_nf_saida_eventos PRIMARY KEY (nf_saida_eventos_id)
);
CREATE TABLE nf_saida_itens (
  nf_saida_itens_id int IDENTITY(1,1) NOT NULL,
  nf_saida_id int,
  produto_id int,
  unidademedida_id int,
  quantidade decimal(15,4),
  preco_venda decimal(15,2),
  valor_frete decimal(15,2),
  valor_ipi decimal(15,2),
  valor_despesas decimal(15,2),
  valor_seguro decimal(15,2),
  valor_desconto decimal(15,2),
  valor_icms decimal(15,2),
  valor_iss decimal(15,2),
  valor_pis decimal(15,2),
  valor_cofins decimal(15,2),
  valor_icms_st decimal(15,2),
  valor_simples_nacional decimal(15,2),
  percentual_frete decimal(15,4),
  percentual_ipi decimal(15,4),
  percentual_despesas decimal(15,4),
  percentual_seguro decimal(15,4),
  percentual_desconto decimal(15,4),
  percentual_mva decimal(15,4),
  aliquota_icms_debito decimal(15,4),
  aliquota_icms_st_credito decimal(15,4),
  aliquota_icms_st_debito decimal(15,4),
  aliquota_iss decimal(15,4),
  aliquota_pis decimal(15,4),
  aliquota_cofins decimal(15,4),
  aliquota_simples_nacional decimal(15,4),
  base_calc_icms decimal(15,2),
  base_calc_icms_st decimal(15,2),
  base_pis decimal(15,2),
  base_cofins decimal(15,2),
  cfop varchar(4),
  cst varchar(20),
  cst_pis_cofins varchar(60),
  tipo_pis_cofins_id int,
  cod_natureza_receita varchar(10),
  reducao_base_caulculo decimal(15,2),
  local_estoque_id int,
  data_validade datetime,
  consolida_estoque varchar(1),
  valor_total decimal(15,2),
  picmsinterpart decimal(15,2),
  vfcpufdest decimal(15,2),
  aliquota_fcp decimal(15,4),
  aliquota_icms_dest decimal(15,4),
  valor_icms_dest decimal(15,2),
  valor_icms_rem decimal(15,2),
  tipo_ipi_id int,
  enquadramento_ipi int,
  valor_custo decimal(15,2),
  numero_item int,
  natureza_base_calculo_pis_cofins varchar (3),
  tipo_credito_pis_cofins varchar (3),
  preco_venda_padrao DECIMAL (15, 2),
  quantidade_anterior decimal(15,4),
  cbs_aliquota decimal(15,4) DEFAULT (0),
  cclasstrib_codigo varchar(60),
  cst_codigo varchar(60),
  ibs_aliquota decimal(15,4) DEFAULT (0),
  item_numero int,
  ncm varchar(8),
  nf_id bigint,
  CONSTRAINT PK_nf_saida_itens PRIMARY KEY (nf_saida_itens_id)
);
CREATE TABLE nf_saida_pagamentos (
  saida_pagamentos_id int IDENTITY(1,1) NOT NULL,
  valor decimal(12,4),
  troco decimal(12,4),
  forma_pagamento_id int,
  cartao varchar(1),
  nf_saida_id int,
  caixa_turnos_id int,
  CONSTRAINT PK_nf_saida_pagamentos PRIMARY KEY (saida_pagamentos_id)
);
CREATE TABLE nf_saida_transportador (
  nf_saida_transportador_id int IDENTITY(1,1) NOT NULL,
  nf_saida_id int,
  transportador_id int,
  peso_liquido decimal(15,4),
  peso_bruto decimal(15,4),
  placa varchar(7),
  uf_placa varchar(60),
  vol int,
  qvol decimal(15,2),
  esp varchar(100),
  marca varchar(100),
  CONSTRAINT PK_nf_saida_transportador PRIMARY KEY (nf_saida_transportador_id)
);
CREATE TABLE nf_saida_xml (
  nf_saida_id int NOT NULL,
  xml_retorno nvarchar (max) NULL,
  xml_envio nvarchar (max) NULL,
  xml_cancelamento nvarchar (max) NULL,
  chavenfe varchar(50),
  data_emissao date,
  empresa_id int,
  CONSTRAINT PK_nf_saida_xml PRIMARY KEY (nf_saida_id)
);
CREATE TABLE operacao (
  operacao_id int IDENTITY(1,1) NOT NULL,
  nome_operacao varchar(255),
  operacao varchar(100),
  usuario_cadastro_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  usuario_alteracao_id int,
  CONSTRAINT PK_operacao PRIMARY KEY (operacao_id)
);
CREATE TABLE orcamento (
  orcamento_id int IDENTITY(1,1) NOT NULL,
  empresa_id int,
  pessoa_id int,
  vendedor_id int,
  entrega_cep varchar(60),
  entrega_logradouro varchar(255),
  entrega_numero varchar(100),
  entrega_complemento varchar(255),
  entrega_bairro varchar(255),
  entrega_codibge varchar(100),
  entrega_referencia varchar(255),
  data_emissao date,
  observacao varchar(5000),
  subtotal decimal(12,2),
  acrescimos decimal(15,2),
  descontos decimal(12,4),
  total_orcamento decimal(15,2),
  peso decimal(15,4),
  tipo_venda_id int,
  romaneio_id int,
  rota_id int,
  status_orcamento varchar(1),
  venda varchar(1),
  usuario_cadastro_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  entrega int,
  nf_saida_id int,
  usuario_alteracao_id int,
  CONSTRAINT PK_orcamento PRIMARY KEY (orcamento_id)
);
CREATE TABLE orcamento_grade (
  orcamento_grade_id int IDENTITY(1,1) NOT NULL,
  orcamento_id int,
  orcamento_item_id int,
  produto_grade_id int,
  quantidade decimal(18,4),
  CONSTRAINT PK_orcamento_grade PRIMARY KEY (orcamento_grade_id)
);
CREATE TABLE orcamento_item (
  orcamento_item_id int IDENTITY(1,1) NOT NULL,
  orcamento_id int,
  produto_id int,
  preco_custo decimal(15,4),
  preco_venda decimal(12,4),
  preco_vendido decimal(12,4),
  percentual_acrescimo decimal(15,4),
  acrescimos decimal(15,2),
  percentual_desconto decimal(15,2),
  descontos decimal(12,4),
  quantidade decimal(18,4),
  total_item decimal(12,4),
  data_validade date,
  reservar_estoque varchar(1),
  observacao varchar(5000),
  entrega int DEFAULT (0),
  CONSTRAINT PK_orcamento_item PRIMARY KEY (orcamento_item_id)
);
CREATE TABLE orcamento_pagamentos (
  orcamento_pagamentos_id int IDENTITY(1,1) NOT NULL,
  valor decimal(12,4),
  forma_pagamento_id int,
  orcamento_id int,
  CONSTRAINT PK_orcamento_pagamentos PRIMARY KEY (orcamento_pagamentos_id)
);
CREATE TABLE pais (
  pais_id int NOT NULL,
  nome_pais varchar(60) NOT NULL,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  usuario_cadastro_id int NULL,
  data_ultima_alteracao smalldatetime NULL,
  usuario_alteracao_id int NULL,
  CONSTRAINT PK_pais PRIMARY KEY (pais_id)
);
CREATE TABLE pagamento (
  pagamento_id int IDENTITY(1,1) NOT NULL,
  data_pagamento datetime,
  valor_pago decimal(15,2),
  tipo varchar(3),
  empresa_id int,
  hora_cadastro time,
  CONSTRAINT PK_pagamento PRIMARY KEY (pagamento_id)
);
CREATE TABLE pagamento_forma (
  pagamento_forma_id int IDENTITY(1,1) NOT NULL,
  valor decimal(12,4),
  forma_pagamento_id int,
  pagamento_id int,
  CONSTRAINT PK_pagamento_forma PRIMARY KEY (pagamento_forma_id)
);
CREATE TABLE pasto (
  pasto_id int IDENTITY(1,1) NOT NULL,
  nome_pasto varchar(255),
  tipo varchar(1),
  empresa_id int,
  usuario_cadastro_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  usuario_alteracao_id int,
  CONSTRAINT PK_pasto PRIMARY KEY (pasto_id)
);
CREATE TABLE pedido_compra (
  pedido_compra_id int IDENTITY(1,1) NOT NULL,
  empresaid int,
  natureza_operacao_id int,
  data_emissao date,
  data_previsao_entrega datetime,
  fornecedor_id int,
  condicao_pagamento_id int,
  qte_parcelas int,
  numero_pedido_compra int,
  valor_produtos decimal(15,2),
  valor_frete decimal(15,2),
  valor_ipi decimal(15,2),
  valor_despesas decimal(15,2),
  valor_seguro decimal(15,2),
  valor_desconto decimal(12,2),
  valor_icms decimal(14,2),
  valor_icms_st decimal(15,2),
  valor_iss decimal(15,2),
  valor_pis decimal(14,2),
  valor_cofins decimal(14,2),
  valor_inss decimal(15,2),
  valor_bonificacao decimal(15,2),
  valor_despesa_financeira decimal(15,2),
  valor_diferenca decimal(15,2),
  valor_pedido_compra decimal(15,2),
  base_icms decimal(15,2),
  base_icms_st decimal(15,2),
  base_pis decimal(15,2),
  base_cofins decimal(15,2),
  substituicao_tributacao_nao_incluso_nf varchar(1),
  frete_naoincluso_nf varchar(1),
  despesa_naoincluso_nf varchar(1),
  seguro_naoincluso_nf varchar(1),
  desconto_naoincluso_nf varchar(1),
  ipi_naoincluso_baseicms varchar(1),
  frete_naoincluso_baseicms varchar(1),
  despesa_naoincluso_baseicms varchar(1),
  observacao varchar(5000),
  status_pedido_compra varchar(100),
  usuario_cadastro_id int,
  valor_frete_digitado decimal(15,2),
  valor_despesas_digitado decimal(15,2),
  valor_seguro_digitado decimal(15,2),
  representante_id int,
  forma_pagamento_id int,
  valor_desconto_digitado decimal(15,2),
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_entrega date,
  data_ultima_alteracao smalldatetime,
  hora_cadastro time,
  hora_ultima_alteracao time,
  usuario_alteracao_id int,
  CONSTRAINT PK_pedido_compra PRIMARY KEY (pedido_compra_id)
);
CREATE TABLE pedido_compra_itens (
  pedido_compra_itens_id int IDENTITY(1,1) NOT NULL,
  pedido_compra_id int,
  produto_id int,
  ref_fornecedor varchar(100),
  unidademedida_id int,
  quantidade decimal(18,4),
  quantidade_embalagem decimal(15,4),
  preco_custo_fornecedor decimal(18,4),
  preco_custo_descontado decimal(15,4),
  preco_custo_liquido decimal(15,4),
  preco_custo_final decimal(15,4),
  preco_venda_atual decimal(15,2),
  preco_venda_sugerido decimal(15,2),
  margem_padrao decimal(15,2),
  margem_lucro decimal(15,4),
  markup decimal(15,4),
  valor_frete decimal(15,2),
  valor_ipi decimal(15,2),
  valor_despesas decimal(15,2),
  valor_seguro decimal(15,2),
  valor_desconto decimal(12,2),
  valor_icms decimal(14,2),
  valor_iss decimal(15,2),
  valor_pis decimal(14,2),
  valor_cofins decimal(14,2),
  valor_inss decimal(15,2),
  valor_bonificacao decimal(15,2),
  valor_despesa_financeira decimal(15,2),
  valor_icms_st decimal(15,2),
  valor_pauta_fiscal decimal(15,2),
  valor_antecipacao_parcial decimal(15,2),
  valor_simples_nacional decimal(15,2),
  percentual_frete decimal(15,4),
  percentual_ipi decimal(15,4),
  percentual_despesas decimal(15,4),
  percentual_seguro decimal(15,4),
  percentual_desconto decimal(15,2),
  percentual_mva decimal(15,4),
  percentual_inss decimal(15,4),
  percentual_antecipacao_parcial decimal(15,4),
  percentual_despesa_financeira decimal(15,4),
  aliquota_icms_credito decimal(15,4),
  aliquota_icms_debito decimal(15,4),
  aliquota_icms_st_credito decimal(15,4),
  aliquota_icms_st_debito decimal(15,4),
  aliquota_iss decimal(15,4),
  aliquota_pis decimal(14,2),
  aliquota_cofins decimal(14,2),
  aliquota_simples_nacional decimal(15,4),
  base_calc_simples_nacional decimal(15,2),
  base_calc_icms decimal(15,2),
  base_calc_icms_st decimal(15,2),
  base_pis decimal(15,2),
  base_cofins decimal(15,2),
  cfop varchar(4),
  cst varchar(20),
  cst_pis_cofins varchar(60),
  tipo_pis_cofins_id int,
  cod_natureza_receita varchar(10),
  reducao_base_caulculo decimal(15,2),
  local_estoque_id int,
  marcacao_preco varchar(1),
  data_validade date,
  valor_total decimal(12,2),
  reservar_estoque varchar(1),
  lote varchar(20),
  consolida_estoque varchar(1) DEFAULT ('N'),
  quantidade_anterior decimal(15,4) DEFAULT (0),
  CONSTRAINT PK_pedido_compra_itens PRIMARY KEY (pedido_compra_itens_id)
);
CREATE TABLE pelagem (
  pelagem_id int IDENTITY(1,1) NOT NULL,
  nome_pelagem varchar(255),
  usuario_cadastro_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  usuario_alteracao_id int,
  CONSTRAINT PK_pelagem PRIMARY KEY (pelagem_id)
);
CREATE TABLE permissao_modelo (
  permissao_modelo_id int IDENTITY(1,1) NOT NULL,
  nome varchar(200) NULL,
  modulo varchar(10) NULL,
  nome_form varchar(200) NULL,
  CONSTRAINT PK_permissao_modelo PRIMARY KEY (permissao_modelo_id)
);
CREATE TABLE permissoes (
  permissoes_id int IDENTITY(1,1) NOT NULL,
  login_id int,
  nome_forma varchar(255),
  insere varchar(1),
  atualiza varchar(1),
  deleta varchar(1),
  consulta varchar(60),
  relatorio varchar(1),
  permitir varchar(1),
  usuario_cadastro_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  hora_cadastro time,
  hora_ultima_alteracao time,
  usuario_alteracao_id int,
  CONSTRAINT PK_permissoes PRIMARY KEY (permissoes_id)
);
CREATE TABLE pessoa (
  pessoa_id int IDENTITY(1,1) NOT NULL,
  nome_pessoa varchar(150),
  razao_social varchar(60),
  tipo_cliente varchar(1),
  tipo_funcionario varchar(1),
  tipo_fornecedor varchar(1),
  tipo_fabricante varchar(1),
  usuario_cadastro_id int,
  empresa_id int,
  tipo_transportador varchar(1),
  tipo_emitente varchar(1),
  codigo_migracao varchar(1),
  ramo_atividade_id int,
  tipo_vendedor varchar(1),
  tipo_tecnico varchar(1),
  carga_pdv varchar(1) DEFAULT ('N'),
  tipo_entregador VARCHAR (1),
  cpfcnpj varchar(60),
  data_cadastro datetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao datetime,
  email varchar(200),
  inativo varchar(1) DEFAULT ('N'),
  nome varchar(200),
  usuario_alteracao_id int,
  CONSTRAINT PK_pessoa PRIMARY KEY (pessoa_id)
);
CREATE TABLE pessoa_contato (
  pessoa_contato_id int IDENTITY(1,1) NOT NULL,
  pessoa_id int NOT NULL,
  nome_contato varchar(255),
  telefone_celular varchar(60),
  telefone_residencial varchar(60),
  telefone_comercial varchar(60),
  facebook varchar(100),
  whatsapp varchar(100),
  email varchar(200),
  site varchar(255),
  linkedin varchar(255),
  skype varchar(100),
  CONSTRAINT pk_pessoa_contato_pessoa_id PRIMARY KEY (pessoa_id)
);
CREATE TABLE pessoa_dado_bancario (
  pessoa_dado_bancario_id int IDENTITY(1,1) NOT NULL,
  pessoa_id int,
  banco_id int,
  conta_bancaria varchar(100),
  agencia varchar(20),
  CONSTRAINT PK_pessoa_dado_bancario PRIMARY KEY (pessoa_dado_bancario_id)
);
CREATE TABLE pessoa_documento (
  pessoa_documento_id int IDENTITY(1,1) NOT NULL,
  pessoa_id int NOT NULL,
  ie varchar(20),
  im varchar(100),
  cpfcnpj varchar(60),
  rg varchar(100),
  orgao_emissor_rg varchar(100),
  data_emissao_rg datetime,
  pis varchar(100),
  cnh varchar(100),
  ctps varchar(100),
  titulo_eleitor varchar(100),
  titulo_zona varchar(100),
  titulo_secao varchar(100),
  CONSTRAINT pk_pessoa_documento_pessoa_id PRIMARY KEY (pessoa_id)
);
CREATE TABLE pessoa_endereco (
  pessoa_endereco_id int IDENTITY(1,1) NOT NULL,
  pessoa_id int NOT NULL,
  logradouro varchar(255),
  numero varchar(100),
  complemento varchar(255),
  referencia varchar(255),
  bairro varchar(255),
  cep varchar(10),
  codibge varchar(60),
  CONSTRAINT pk_pessoa_endereco_pessoa_id PRIMARY KEY (pessoa_id)
);
CREATE TABLE pessoa_informacao (
  pessoa_informacao_id int IDENTITY(1,1) NOT NULL,
  pessoa_id int NOT NULL,
  observacao varchar(5000),
  foto image,
  data_ultimavenda datetime,
  data_ultimacompra datetime,
  data_nascimento datetime,
  nome_pai varchar(255),
  nome_mae varchar(255),
  local_trabalho varchar(100),
  renda_mensal decimal(15,2),
  cargo_id int,
  data_admissao datetime,
  data_demissao datetime,
  tipo_sanguineo varchar(100),
  naturalidade varchar(100),
  escolaridade varchar(100),
  nome_conjuge varchar(255),
  quantidade_filhos int,
  foto_caminho varchar(255),
  CONSTRAINT pk_pessoa_informacao_pessoa_id PRIMARY KEY (pessoa_id)
);
CREATE TABLE pessoa_login (
  pessoa_login_id int IDENTITY(1,1) NOT NULL,
  pessoa_id int,
  login varchar(100),
  senha varchar(200),
  CONSTRAINT PK_pessoa_login PRIMARY KEY (pessoa_login_id)
);
CREATE TABLE pessoa_representante (
  pessoa_id int NOT NULL,
  nome_representante varchar(255),
  telefone_representante varchar(60),
  email_representante varchar(255),
  CONSTRAINT pk_pessoa_representante_pessoa_id PRIMARY KEY (pessoa_id)
);
CREATE TABLE pessoa_venda (
  pessoa_venda_id int IDENTITY(1,1) NOT NULL,
  pessoa_id int NOT NULL,
  rota_id int,
  vendedor_id int,
  planoconta_id int,
  tipo_venda_id int,
  departamento_id int,
  descontomaximo decimal(15,2),
  limitecredito decimal(15,2),
  saldo_credor decimal(15,4),
  saldo_devedor decimal(15,4),
  vendedor varchar(1),
  bloqueio varchar(1),
  motivo_bloqueio varchar(255),
  tipo_bloqueio varchar(100),
  comissao_venda DECIMAL (15, 2),
  forma_pagamento_id INT,
  login_palm varchar(20),
  senha_palm varchar(20),
  CONSTRAINT pk_pessoa_venda_pessoa_id PRIMARY KEY (pessoa_id)
);
CREATE TABLE plano_conta (
  plano_conta_id int IDENTITY(1,1) NOT NULL,
  cod_conta varchar(60),
  descricao_conta varchar(255),
  tipo_conta varchar(1),
  classificao_conta varchar(1),
  codpai_conta varchar(60),
  saldo_inicial_conta decimal(15,4),
  usuario_cadastro_id int,
  fluxocaixa_conta varchar(1),
  tipodespesa_conta varchar(1),
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  exibir_dre varchar(1),
  usuario_alteracao_id int,
  CONSTRAINT PK_plano_conta PRIMARY KEY (plano_conta_id)
);
CREATE TABLE plano_conta_contabil (
  plano_conta_contabil_id int IDENTITY(1,1) NOT NULL,
  cod_nat_cc varchar(2) not null,
  ind_cta varchar(1) not null,
  nivel varchar(5) not null,
  cod_cta varchar(60) not null,
  nome_cta varchar(60) not null,
  data_cadastro smalldatetime NOT NULL DEFAULT(getdate()),
  usuario_cadastro_id int NULL,
  data_ultima_alteracao smalldatetime NULL,
  usuario_alteracao_id int NULL,
  CONSTRAINT PK_plano_conta_contabil PRIMARY KEY (plano_conta_contabil_id)
);
CREATE TABLE pre_venda (
  pre_venda_id int IDENTITY(1,1) NOT NULL,
  empresa_id int,
  codigo_pre_venda varchar(60),
  pessoa_id int,
  vendedor_id int,
  entrega_cep varchar(60),
  entrega_logradouro varchar(255),
  entrega_numero varchar(100),
  entrega_complemento varchar(255),
  entrega_bairro varchar(255),
  entrega_codibge varchar(100),
  entrega_referencia varchar(255),
  data_emissao date,
  observacao varchar(5000),
  subtotal decimal(12,2),
  acrescimos decimal(15,2),
  descontos decimal(12,4),
  total_pre_venda decimal(15,2),
  peso decimal(15,4),
  tipo_venda_id int,
  romaneio_id int,
  rota_id int,
  status_pre_venda varchar(1),
  venda varchar(1),
  nome_cliente varchar (60),
  venda_externa varchar (1),
  nf_saida_id int,
  usuario_cadastro_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  orcamento_id int,
  usuario_alteracao_id int,
  CONSTRAINT PK_pre_venda PRIMARY KEY (pre_venda_id)
);
CREATE TABLE pre_venda_fatura (
  pre_venda_fatura_id int IDENTITY(1,1) NOT NULL,
  pre_venda_id int NOT NULL,
  tipo varchar (3) NOT NULL DEFAULT(''),
  pessoa_id int NOT NULL,
  plano_conta_id int NOT NULL,
  centro_receita_id int NOT NULL,
  tipo_documento_id int NOT NULL,
  data_vencimento date NOT NULL,
  numero_documento varchar (20) NOT NULL DEFAULT(''),
  valor decimal (12, 4) NULL,
  conta_bancaria_id int NULL DEFAULT((0)),
  agencia varchar (20) NULL DEFAULT(''),
  banco_id int NULL,
  emitente_id int NULL DEFAULT((0)),
  conta_emitente varchar (15) NULL DEFAULT(''),
  departamento_id int NULL,
  CONSTRAINT PK_pre_venda_fatura PRIMARY KEY (pre_venda_fatura_id)
);
CREATE TABLE pre_venda_item (
  pre_venda_item_id int IDENTITY(1,1) NOT NULL,
  pre_venda_id int,
  produto_id int,
  preco_custo decimal(15,4),
  preco_venda decimal(12,4),
  preco_vendido decimal(12,4),
  percentual_acrescimo decimal(15,4),
  acrescimos decimal(15,2),
  percentual_desconto decimal(15,2),
  descontos decimal(12,4),
  quantidade decimal(18,4),
  total_item decimal(12,4),
  data_validade date,
  reservar_estoque varchar (1),
  entrega int,
  observacao varchar(5000),
  CONSTRAINT PK_pre_venda_item PRIMARY KEY (pre_venda_item_id)
);
CREATE TABLE pre_venda_pagamentos (
  pre_venda_pagamentos_id int IDENTITY(1,1) NOT NULL,
  valor decimal (12, 4) NULL,
  forma_pagamento_id int NULL,
  pre_venda_id int NULL,
  troco decimal (12, 4) NULL DEFAULT((0.0000)),
  cartao varchar (1) NULL DEFAULT('N'),
  CONSTRAINT PK_pre_venda_pagamentos PRIMARY KEY (pre_venda_pagamentos_id)
);
CREATE TABLE producao (
  producao_id int IDENTITY(1,1) NOT NULL,
  empresa_id int NOT NULL,
  data_producao smalldatetime NOT  NULL,
  observacao varchar (500) NULL DEFAULT(''),
  status_producao VARCHAR NOT NULL DEFAULT 'A',
  data_cadastro smalldatetime NOT NULL DEFAULT(getdate()),
  usuario_cadastro_id int NULL,
  data_ultima_alteracao smalldatetime NULL,
  usuario_alteracao_id int NULL,
  CONSTRAINT PK_producao PRIMARY KEY (producao_id)
);
CREATE TABLE producao_item (
  producao_item_id int IDENTITY(1,1) NOT NULL,
  producao_id int NOT NULL,
  produto_id int NOT NULL,
  quantidade decimal (15, 2) NOT NULL,
  CONSTRAINT PK_producao_item PRIMARY KEY (producao_item_id)
);
CREATE TABLE producao_item_insumos (
  producao_item_insumos_id int IDENTITY(1,1) NOT NULL,
  producao_item_id int NOT NULL,
  produto_id int NOT NULL,
  quantidade decimal (15, 2) NOT NULL,
  CONSTRAINT PK_producao_item_insumos PRIMARY KEY (producao_item_insumos_id)
);
CREATE TABLE produto (
  produto_id int IDENTITY(1,1) NOT NULL,
  categoria_id int,
  grupo_tributacao_id int,
  ncm varchar(8),
  nome_produto varchar(100),
  ean_principal varchar(100),
  cod_genero_sped varchar(60),
  cod_tipo_produto_sped varchar(60),
  trunca_arredonda varchar(1),
  ippt varchar(1),
  referencia varchar(255),
  unidade_medida_id int,
  fornecedor_id int,
  fabricante_id int,
  caminhofoto varchar(255),
  foto image,
  produto_localizacao_id int,
  validade_balanca int,
  peso decimal(15,4),
  observacao varchar(5000),
  estoque_minimo decimal(15,4),
  estoque_ideal decimal(15,4),
  inativo varchar(1),
  produto_uso varchar(1),
  produto_balanca varchar(1),
  produto_acabado varchar(1),
  produto_kit varchar(1),
  produto_anvisa varchar(1),
  permitir_alteracao_pv_pdv varchar(1),
  permitir_alteracao_descricao_pdv varchar(1),
  nao_listar_tabela_preco varchar(1),
  custo_medio decimal(15,4),
  pauta_fiscal decimal(15,2),
  secao_id int,
  grupo_id int,
  subgrupo_id int,
  ncm_excecao varchar(100),
  unidade_medida_ult_compra_id int,
  carga_produto varchaR (1),
  aliquota_fcp decimal(15,4),
  desconto_maximo_venda decimal(15,2),
  tipo_ipi_id int,
  enquadramento_ipi int,
  brinde varchar(1),
  desconto_por_quantidade decimal(15,4) DEFAULT (0),
  quantidade_desconto decimal(15,4) DEFAULT (0),
  cest varchar(20),
  codigo_anp VARCHAR(20),
  ler_peso varchar(1),
  cfop_entrada VARCHAR (4),
  cst_entrada VARCHAR (3),
  margem_padrao decimal(15,2) DEFAULT (0),
  replicar_preco_custo_para_kit varchar(1),
  empresa_id int,
  gtin varchar(100),
  genero_sped_id int,
  aliquota_ecf_id int,
  cfop_saida_nfce VARCHAR (4),
  cfop_saida_nfe VARCHAR (4),
  cod_natureza_receita varchar(10),
  cst_saida VARCHAR (3),
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  descricao varchar(100),
  envio_mercadapp varchar(1),
  codigo_imendes varchar(60),
  status_envio_imendes varchar(1),
  status_envio_peltezo varchar(1),
  estoque_atual decimal(15,4) DEFAULT (0),
  guid_rallavik varchar(100),
  margem_maxima decimal(15,2) DEFAULT (0),
  margem_minima decimal(15,2) DEFAULT (0),
  modulo varchar(10),
  nome varchar(200),
  nome_form varchar(60),
  tipo_piscofins_id int,
  usuario_alteracao_id int,
  usuario_cadastro_id int,
  envio_mercafacil varchar(1) DEFAULT ('N'),
  CONSTRAINT PK_produto PRIMARY KEY (produto_id)
);
CREATE TABLE produto_alteracao_preco (
  produto_alteracao_preco_id int IDENTITY(1,1) NOT FOR REPLICATION NOT NULL,
  produto_id int NOT NULL,
  preco_anterior decimal (15, 4) NULL DEFAULT((0.0000)),
  preco_atual decimal (12, 4) NOT NULL DEFAULT((0.0000)),
  data_cadastro smalldatetime NOT NULL DEFAULT(getdate()),
  usuario_cadastro_id int NULL,
  CONSTRAINT PK_produto_alteracao_preco PRIMARY KEY (produto_alteracao_preco_id)
);
CREATE TABLE produto_custo (
  produto_id int,
  data_compra datetime,
  qte_emb decimal(15,4),
  quantidade decimal(18,4),
  nf_entrada_id int,
  custo_fornecedor1 decimal(15,2),
  desconto decimal(15,2),
  custo_fornecedor2 decimal(15,2),
  icms_credito decimal(15,2),
  pis_credito decimal(15,2),
  cofins_credito decimal(15,2),
  valor_frete decimal(15,2),
  valor_ipi decimal(15,2),
  valor_despesas decimal(15,2),
  valor_seguro decimal(15,2),
  valor_antecipacaoparcial decimal(15,2),
  valor_st decimal(15,2),
  valor_bonificacao decimal(15,2),
  custo_liquido decimal(15,2),
  despesa_operacional decimal(15,2),
  simples_nacional decimal(15,2),
  icms_debito decimal(15,2),
  ipi_debito decimal(15,2),
  iss_debito decimal(15,2),
  pis_debito decimal(15,2),
  cofins_debito decimal(15,2),
  ir_debito decimal(15,2),
  cs_debito decimal(15,2),
  comissao_debito decimal(15,2),
  custo_final decimal(15,2),
  margem_lucro1 decimal(18,4),
  margem_lucro2 decimal(15,4),
  markup decimal(15,4),
  preco_venda decimal(15,2),
  preco_venda2 decimal(15,2),
  preco_venda3 decimal(15,2),
  preco_venda4 decimal(15,2),
  preco_venda5 decimal(15,2),
  preco_minimo decimal(15,2),
  preco_atacado decimal(15,2),
  mva decimal(15,4),
  reducao_base_calculo decimal(18,4),
  preco_especial decimal(15,2),
  icms_credito_mva decimal(15,2),
  icms_debito_mva decimal(15,2),
  base_calculo_st_mva decimal(15,2),
  despesa_financeira decimal(15,2),
  valor_st_mva decimal(15,2),
  aliquota_padrao_cbs decimal(15,4) DEFAULT (0),
  aliquota_padrao_ibs decimal(15,4) DEFAULT (0),
  cbs_reducao_aliquota decimal(15,4) DEFAULT (0),
  cclasstrib_codigo varchar(60),
  codigo_natureza_receita varchar(60),
  cst_codigo varchar(60),
  ibs_reducao_aliquota decimal(15,4) DEFAULT (0)
);
CREATE TABLE produto_ean (
  produto_ean_id int IDENTITY(1,1) NOT NULL,
  produto_id int,
  ean varchar(44),
  descricao varchar(100),
  CONSTRAINT PK_produto_ean PRIMARY KEY (produto_ean_id)
);
CREATE TABLE produto_estoque (
  produto_estoque_id int IDENTITY(1,1) NOT NULL,
  produto_id int,
  local_estoqueid int,
  quantidade decimal(18,4) DEFAULT (0),
  quantidade_reservada decimal(15,4) DEFAULT (0),
  quantidade_pedido decimal(15,4) DEFAULT (0),
  CONSTRAINT PK_produto_estoque PRIMARY KEY (produto_estoque_id)
);
CREATE TABLE produto_estoque_snapshot_mercadapp (
  produto_id int,
  quantidade decimal(18,4)
);
CREATE TABLE produto_ficha_tecnica (
  produto_ficha_tecnica_id int IDENTITY(1,1) NOT NULL,
  produto_id int NOT NULL DEFAULT((0)),
  produto_id_2 int NOT NULL DEFAULT((0)),
  quantidade decimal (12, 4) NULL DEFAULT((0.0000)),
  CONSTRAINT PK_produto_ficha_tecnica PRIMARY KEY (produto_ficha_tecnica_id)
);
CREATE TABLE produto_grade (
  produto_grade_id int IDENTITY(1,1) NOT NULL,
  produto_id int,
  tamanho varchar(50),
  cor_id int,
  CONSTRAINT PK_produto_grade PRIMARY KEY (produto_grade_id)
);
CREATE TABLE produto_kit (
  produto_kit_id int IDENTITY(1,1) NOT NULL,
  produto_id int,
  produto_id_2 int,
  quantidade_kit decimal(18,4) DEFAULT (0),
  desconto_kit decimal(15,2) DEFAULT (0),
  preco_venda_kit decimal(15,2) DEFAULT (0),
  preco_venda_padrao varchar(1),
  quantidade decimal(18,4) DEFAULT (0),
  desconto decimal(15,2) DEFAULT (0),
  preco_venda decimal(12,4) DEFAULT (0),
  CONSTRAINT PK_produto_kit PRIMARY KEY (produto_kit_id)
);
CREATE TABLE produto_localizacao (
  produto_localizacao_id int IDENTITY(1,1) NOT NULL,
  nome_localizacao varchar(255),
  usuario_cadastro_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  usuario_alteracao_id int,
  CONSTRAINT PK_produto_localizacao PRIMARY KEY (produto_localizacao_id)
);
CREATE TABLE produto_partes_boi (
  produto_partes_boi_id int IDENTITY(1,1) NOT NULL,
  produto_id int,
  produto_id2 int,
  porcentagem decimal(15,2),
  CONSTRAINT PK_produto_partes_boi PRIMARY KEY (produto_partes_boi_id)
);
CREATE TABLE produto_promocao_combo (
  produto_promocao_combo_id int IDENTITY(1,1) NOT NULL,
  nome_produto_promocao_combo varchar(255),
  valor_compra decimal(15,2),
  tag varchar(100),
  produto_id int,
  percentual_desconto decimal(15,2),
  quantidade_item int,
  inativo varchar(1),
  usuario_cadastro_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  usuario_alteracao_id int,
  CONSTRAINT PK_produto_promocao_combo PRIMARY KEY (produto_promocao_combo_id)
);
CREATE TABLE produto_promocao_combo_rateio_temp (
  produto_promocao_combo_rateio_temp_id int IDENTITY(1,1) NOT NULL,
  produto_id int,
  quantidade_item decimal(15,4),
  quantidade_descontada decimal(15,4),
  valor_desconto decimal(12,2),
  terminal_id int,
  CONSTRAINT PK_produto_promocao_combo_rateio_temp PRIMARY KEY (produto_promocao_combo_rateio_temp_id)
);
CREATE TABLE produto_promocao_combo_temp (
  produto_promocao_combo_temp_id int IDENTITY(1,1) NOT NULL,
  produto_id int,
  quantidade_item int,
  total_compra_item decimal(15,2),
  terminal_id int,
  CONSTRAINT PK_produto_promocao_combo_temp PRIMARY KEY (produto_promocao_combo_temp_id)
);
CREATE TABLE produto_recontagem_estoque (
  produto_recontagem_estoque_id int IDENTITY(1,1) NOT FOR REPLICATION NOT NULL,
  produto_id int NOT NULL,
  local_estoque_id int NULL DEFAULT((0)),
  quantidade_anterior decimal (15, 4) NULL DEFAULT((0.0000)),
  quantidade_atual decimal (12, 4) NOT NULL DEFAULT((0.0000)),
  data_cadastro smalldatetime NOT NULL DEFAULT(getdate()),
  usuario_cadastro_id int NULL,
  CONSTRAINT PK_produto_recontagem_estoque PRIMARY KEY (produto_recontagem_estoque_id)
);
CREATE TABLE produto_semelhantes (
  produto_semelhantes_id int IDENTITY(1,1) NOT NULL,
  produto_id int,
  produto2_id int,
  CONSTRAINT PK_produto_semelhantes PRIMARY KEY (produto_semelhantes_id)
);
CREATE TABLE produto_tabela_preco (
  produto_tabela_preco_id int IDENTITY(1,1) NOT NULL,
  tabela_preco_id int,
  produto_id int,
  CONSTRAINT PK_produto_tabela_preco PRIMARY KEY (produto_tabela_preco_id)
);
CREATE TABLE produto_tributacao (
  produto_tributacao_id int IDENTITY(1, 1) NOT NULL,
  produto_id int NULL,
  ean varchar (14) NOT NULL,
  ncm varchar (8) NOT NULL,
  cest varchar (20) NULL,
  tipo_piscofins_id int NOT NULL,
  cod_natureza_receita varchar (4) NULL,
  cst_pis_cofins_entrada int NULL,
  cst_pis_cofins_saida int NULL,
  aliq_pis_entrada decimal (15, 4) NULL,
  aliq_pis_saida decimal (15, 4) NULL,
  aliq_cofins_entrada decimal (15, 4) NULL,
  aliq_cofins_saida decimal (15, 4) NULL,
  aliq_icms_saida decimal (15, 4) NULL,
  cfop_saida varchar (4) NULL,
  data_hora_sicronizacao smalldatetime NULL,
  status_sincronizacao varchar (1) NOT NULL DEFAULT 'N',
  cbs_aliquota decimal(15,4) DEFAULT (0),
  cbs_ibs_cst varchar(100),
  cbs_reducao_aliquota decimal(15,4) DEFAULT (0),
  cclasstrib_codigo varchar(60),
  cst_icms_saida varchar (3),
  ibs_aliquota decimal(15,4) DEFAULT (0),
  ibs_reducao_aliquota decimal(15,4) DEFAULT (0),
  CONSTRAINT PK_produto_tributacao PRIMARY KEY (produto_tributacao_id)
);
CREATE TABLE produto_tributacao_entrada (
  produto_tributacao_entrada_id int IDENTITY(1, 1) NOT NULL,
  produto_tributacao_id int NULL,
  cfop_interno varchar (4) NULL,
  cfop_interestadual varchar (4) NULL,
  mva_interno decimal (15, 4) NULL,
  mva_externo decimal (15, 4) NULL,
  uf varchar (2) NULL,
  aliq_industria decimal (15, 4) NULL,
  aliq_atacado decimal (15, 4) NULL,
  CONSTRAINT PK_produto_tributacao_entrada PRIMARY KEY (produto_tributacao_entrada_id)
);
CREATE TABLE produto_tributacao_icms_estado (
  produto_tributacao_icms_estado_id int IDENTITY(1, 1) NOT NULL,
  produto_tributacao_id int NOT NULL,
  uf varchar (2) NULL,
  aliq_icms_entrada decimal (15, 4) NULL,
  CONSTRAINT PK_produto_tributacao_icms_estado PRIMARY KEY (produto_tributacao_icms_estado_id)
);
CREATE TABLE produto_validade (
  produto_id int,
  data_validade date,
  quantidade_entrada decimal(15,4),
  quantidade_saida decimal(15,4),
  nf_entrada_id int,
  nf_saida_id int
);
CREATE TABLE produtos_promocao (
  produtos_promocao_id int IDENTITY(1,1) NOT NULL,
  promocao_id int,
  preco_promocao decimal(15,2),
  produto_id int,
  envio_mercadapp varchar(1),
  promocao varchar(100),
  CONSTRAINT PK_produtos_promocao PRIMARY KEY (produtos_promocao_id)
);
CREATE TABLE promocao (
  promocao_id int IDENTITY(1,1) NOT NULL,
  nome_promocao varchar(255),
  data_inicial date,
  data_final date,
  domingo varchar(1),
  segunda varchar(1),
  terca varchar(1),
  quarta varchar(1),
  quinta varchar(1),
  sexta varchar(1),
  sabado varchar(1),
  usuario_cadastro_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  usuario_alteracao_id int,
  CONSTRAINT PK_promocao PRIMARY KEY (promocao_id)
);
CREATE TABLE raca (
  raca_id int IDENTITY(1,1) NOT NULL,
  nome_raca varchar(255),
  idade_minima_inseminacao int,
  idade_maxima_inseminacao int,
  idade_maxima_primeiro_parto int,
  idade_maxima_proxima_cobertura int,
  dias_pos_parto int,
  peso_desmama_macho decimal(15,4),
  peso_desmama_femea decimal(15,4),
  peso_primeiro_ano_macho decimal(15,4),
  peso_primeiro_ano_femea decimal(15,4),
  ganhopeso_diario_primeiro_ano_macho decimal(15,4),
  ganhopeso_diario_primeiro_ano_femea decimal(15,4),
  peso_primeiro_18meses_macho decimal(15,4),
  peso_primeiro_18meses_femea decimal(15,4),
  ganhopeso_diario_primeiro_18meses_macho decimal(15,4),
  ganhopeso_diario_primeiro_18meses_femea decimal(15,4),
  qtde_dias_dignostico_monta decimal(15,4),
  qtde_dias_dignostico_iatf decimal(15,4),
  qtde_dias_gestacao int,
  usuario_cadastro_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  usuario_alteracao_id int,
  CONSTRAINT PK_raca PRIMARY KEY (raca_id)
);
CREATE TABLE ramo_atividade (
  ramo_atividade_id int IDENTITY(1,1) NOT NULL,
  nome_ramo_atividade varchar(255),
  usuario_cadastro_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  usuario_alteracao_id int,
  CONSTRAINT PK_ramo_atividade PRIMARY KEY (ramo_atividade_id)
);
CREATE TABLE recados (
  descricao varchar(100),
  cnpj_empresa varchar(255)
);
CREATE TABLE recebimento_forma (
  recebimento_forma_id int IDENTITY(1,1) NOT NULL,
  valor decimal(12,4),
  forma_pagamento_id int,
  pagamento_id int,
  CONSTRAINT PK_recebimento_forma PRIMARY KEY (recebimento_forma_id)
);
CREATE TABLE registro_sped (
  registro_sped_id int IDENTITY(1,1) NOT NULL,
  id_nota int NOT NULL,
  empresa_id int NOT NULL,
  tipo VARCHAR(1) NOT NULL,
  registro VARCHAR(5) NOT NULL,
  data DATE NOT NULL,
  linha VARCHAR(1000),
  sincronizado VARCHAR(1) DEFAULT 'N',
  tipo_sped VARCHAR(1) NOT NULL,
  CONSTRAINT PK_registro_sped PRIMARY KEY (registro_sped_id)
);
CREATE TABLE romaneio (
  romaneio_id int IDENTITY(1,1) NOT NULL,
  rota_id INT,
  usuario_cadastro_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  CONSTRAINT PK_romaneio PRIMARY KEY (romaneio_id)
);
CREATE TABLE rota (
  rota_id int IDENTITY(1,1) NOT NULL,
  nome_rota varchar(255),
  pessoa_id int,
  usuario_cadastro_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  usuario_alteracao_id int,
  CONSTRAINT PK_rota PRIMARY KEY (rota_id)
);
CREATE TABLE sala (
  sala_id int IDENTITY(1,1) NOT NULL,
  nome_sala varchar(255),
  observacao varchar(5000),
  CONSTRAINT PK_sala PRIMARY KEY (sala_id)
);
CREATE TABLE setor (
  setor_id int IDENTITY(1,1) NOT NULL,
  nome_setor varchar (50) NOT NULL,
  data_cadastro smalldatetime NOT NULL DEFAULT(getdate()),
  usuario_cadastro_id int NULL,
  data_ultima_alteracao smalldatetime NULL,
  usuario_alteracao_id int NULL,
  CONSTRAINT PK_setor PRIMARY KEY (setor_id)
);
CREATE TABLE sincronizacao_pendente (
  chave varchar(60),
  nome_tabela varchar(255),
  operacao varchar(100),
  seq bigint IDENTITY(1,1) NOT NULL,
  data datetime NOT NULL DEFAULT (getdate()),
  CONSTRAINT PK_sincronizacao_pendente PRIMARY KEY (seq)
);
CREATE TABLE sped_filial (
  sped_filial_id int IDENTITY(1,1) NOT NULL,
  registro varchar (4) NOT NULL,
  linha varchar (5000) NOT NULL,
  cnpj varchar (20) NOT NULL,
  CONSTRAINT PK_sped_filial PRIMARY KEY (sped_filial_id)
);
CREATE TABLE sped_fiscal_saldo_icms (
  sped_fiscal_saldo_icms_id int IDENTITY(1,1) NOT NULL,
  data_competencia datetime,
  valor decimal (15, 2) NOT NULL DEFAULT((0.00)),
  empresa_id int,
  CONSTRAINT PK_sped_fiscal_saldo_icms PRIMARY KEY (sped_fiscal_saldo_icms_id)
);
CREATE TABLE status_sefaz (
  status_id int,
  motivo varchar(255)
);
CREATE TABLE subgrupo (
  subgrupo_id int IDENTITY(1,1) NOT NULL,
  grupo_id int,
  nome_subgrupo varchar(255),
  usuario_cadastro_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  usuario_alteracao_id int,
  CONSTRAINT PK_subgrupo PRIMARY KEY (subgrupo_id)
);
CREATE TABLE substancia (
  substancia_id int IDENTITY(1,1) NOT NULL,
  nome_substancia varchar(255),
  usuario_cadastro_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  usuario_alteracao_id int,
  CONSTRAINT PK_substancia PRIMARY KEY (substancia_id)
);
CREATE TABLE tabela_gs1 (
  tabela_gs1_id int IDENTITY(1,1) NOT NULL,
  prefixo_inicial int NULL,
  prefixo_final int NULL,
  ind_esp int NULL,
  pais varchar (60) null default(''),
  CONSTRAINT PK_tabela_gs1 PRIMARY KEY (tabela_gs1_id)
);
CREATE TABLE tabela_preco (
  tabela_preco_id int IDENTITY(1,1) NOT NULL,
  nome varchar(200),
  percentual decimal(15,4),
  usuario_cadastro_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  usuario_alteracao_id int,
  CONSTRAINT PK_tabela_preco PRIMARY KEY (tabela_preco_id)
);
CREATE TABLE tabelas_sped_historico (
  tabelas_sped_historico_id int IDENTITY(1,1) NOT NULL,
  tipo_sped_id int,
  codigo_natureza_receita varchar(60),
  nome_natureza_receita varchar(255),
  data_inicial date,
  data_final date,
  ncm varchar(8),
  ncm_excecao varchar(100),
  unidade varchar(100),
  aliquota_pis_quantidade int,
  aliquota_pis_percentual decimal(15,4),
  aliquota_cofins_quantidade int,
  aliquota_cofins_percentual decimal(15,4),
  importada varchar(1),
  CONSTRAINT PK_tabelas_sped_historico PRIMARY KEY (tabelas_sped_historico_id)
);
CREATE TABLE terminal (
  terminal_id int IDENTITY(1,1) NOT NULL,
  empresa_id int,
  nome_terminal varchar(255),
  tipo_terminal int,
  caminho_db_local varchar(255),
  usuario_cadastro_id int,
  nome_estacao varchar(200),
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  usuario_alteracao_id int,
  CONSTRAINT PK_terminal PRIMARY KEY (terminal_id)
);
CREATE TABLE terminal_configuracao (
  terminal_configuracao_id int IDENTITY(1,1) NOT NULL,
  ativar_balanca_f2 varchar(1),
  terminal_id int,
  balanca_modelo int,
  balanca_porta varchar(100),
  balanca_velocidade int,
  etiqueta_tamanho_codigo int,
  etiqueta_tipo varchar(100),
  tef varchar(1),
  nome_log varchar(255),
  numero_nota_nfec varchar(100),
  serie_nfec varchar(60),
  impressora_padrao varchar(100),
  tipo_papel int,
  certificado varchar(100),
  tipo_emissao varchar(100),
  motivo_contingencia varchar(255),
  gaveta varchar(100),
  portaimpressora varchar(100),
  modeloimpressora varchar(60),
  resolucao varchar(100),
  senha_certificado varchar(100),
  tipo_certificado varchar(100),
  habilitar_localdb varchar(1),
  avancar_linhas int,
  permitir_emissao_nota_pre_venda varchar(1),
  CONSTRAINT PK_terminal_configuracao PRIMARY KEY (terminal_configuracao_id)
);
CREATE TABLE teste_form (
  teste_form_id int IDENTITY(1,1) NOT NULL,
  teste_form_nome varchar(255),
  usuario_cadastro_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  usuario_alteracao_id int,
  CONSTRAINT PK_teste_form PRIMARY KEY (teste_form_id)
);
CREATE TABLE tipo_credito_pis_cofins (
  tipo_credito_pis_cofins_id int IDENTITY(1, 1) NOT NULL,
  tipo_credito_pis_cofins varchar (3) NOT NULL,
  nome_tipo_credito_pis_cofins varchar (100) NOT NULL,
  desc_cred varchar(2000),
  CONSTRAINT PK_tipo_credito_pis_cofins PRIMARY KEY (tipo_credito_pis_cofins_id)
);
CREATE TABLE tipo_credito_pis_cofins_apuracao (
  tipo_credito_pis_cofins_id int IDENTITY(1, 1) NOT NULL,
  credito_pis_cofins_id int NOT NULL,
  data_competencia smalldatetime NOT NULL,
  descricao varchar (100) NOT NULL,
  valor_pis decimal (15, 2) NOT NULL,
  valor_cofins decimal (15, 2) NOT NULL,
  data_cadastro smalldatetime NOT NULL DEFAULT getdate(),
  usuario_cadastro_id int NULL,
  data_ultima_alteracao smalldatetime NULL,
  usuario_alteracao_id int NULL,
  empresa_id int NULL,
  lancamento_gerado VARCHAR(1),
  CONSTRAINT PK_tipo_credito_pis_cofins_apuracao PRIMARY KEY (tipo_credito_pis_cofins_id)
);
CREATE TABLE tipo_documento (
  tipo_documento_id int IDENTITY(1,1) NOT NULL,
  nome_tipo_documento varchar(255),
  usuario_cadastro_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  usuario_alteracao_id int,
  CONSTRAINT PK_tipo_documento PRIMARY KEY (tipo_documento_id)
);
CREATE TABLE tipo_documento_fiscal (
  tipo_documento_fiscal_id int IDENTITY(1,1) NOT NULL,
  cod_tipo_documento_fiscal varchar(60),
  nome_tipo_documento_fiscal varchar(255),
  usuario_cadastro_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  descricao varchar(100),
  documento varchar(100),
  usuario_alteracao_id int,
  CONSTRAINT PK_tipo_documento_fiscal PRIMARY KEY (tipo_documento_fiscal_id)
);
CREATE TABLE tipo_ipi (
  tipo_ipi_id int IDENTITY(1,1) NOT NULL,
  nome_tipo_ipi varchar(255),
  cod_cst_ipi_entrada int,
  cod_cst_ipi_saida int,
  cod_enquadramento_ipi_inicial int,
  cod_enquadramento_ipi_final int,
  CONSTRAINT PK_tipo_ipi PRIMARY KEY (tipo_ipi_id)
);
CREATE TABLE tipo_piscofins (
  tipo_piscofins_id int IDENTITY(1,1) NOT NULL,
  nome_tipo varchar(255),
  aliq_pis decimal(15,2),
  aliq_cofins decimal(15,2),
  cst_entrada int,
  cst_saida int,
  usuario_cadastro_id int,
  aliq_pis_credito DECIMAL (15, 4),
  aliq_cofins_credito DECIMAL (15, 4),
  plano_conta_contabil_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_tabela_sped datetime,
  data_ultima_alteracao smalldatetime,
  datahorarquivo varchar(100),
  hora_cadastro time,
  hora_tabela_sped time,
  hora_ultima_alteracao time,
  usuario_alteracao_id int,
  CONSTRAINT PK_tipo_piscofins PRIMARY KEY (tipo_piscofins_id)
);
CREATE TABLE tipo_produto_sped (
  cod_tipo_produto_sped varchar(60),
  nome_tipo_produto_sped varchar(255),
  usuario_cadastro_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  usuario_alteracao_id int
);
CREATE TABLE tipo_venda (
  tipo_venda_id int IDENTITY(1,1) NOT NULL,
  nome_tipo_venda varchar(255),
  tipo_venda varchar(1),
  tipo_preco varchar(100),
  tabela_preco_id int,
  usuario_cadastro_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  usuario_alteracao_id int,
  CONSTRAINT PK_tipo_venda PRIMARY KEY (tipo_venda_id)
);
CREATE TABLE tipo_venda_forma_pagamento (
  tipo_venda_forma_pagamento_id int IDENTITY(1,1) NOT NULL,
  tipo_venda_id int,
  forma_pagamento_id int,
  CONSTRAINT PK_tipo_venda_forma_pagamento PRIMARY KEY (tipo_venda_forma_pagamento_id)
);
CREATE TABLE transacao_tef (
  transacao_tef_id int IDENTITY(1,1) NOT NULL,
  numcupom int,
  valor decimal(12,4) DEFAULT (0),
  cod_modalidade varchar(20) DEFAULT (''),
  tipo_modalidade varchar(100) DEFAULT (''),
  cod_rede varchar(20) DEFAULT (''),
  cod_bandeira varchar(20) DEFAULT (''),
  nsu_host varchar(100) DEFAULT (''),
  nsu varchar(15) DEFAULT (''),
  cod_autorizacao varchar(20) DEFAULT (''),
  nome_rede varchar(255) DEFAULT (''),
  desconto_cartao decimal(15,2) DEFAULT (0),
  valor_transacao decimal(15,2) DEFAULT (0),
  forma_pagamento_id int,
  comprovante_cliente varchar(max) DEFAULT (''),
  comprovante_estabelecimento varchar(max) DEFAULT (''),
  terminal_id int,
  status_transacao varchar(1),
  data_transacao datetime DEFAULT (getdate()),
  hora_transacao time(7) DEFAULT (CONVERT(time, getdate())),
  sincronizado varchar(1) DEFAULT ('N'),
  CONSTRAINT PK_transacao_tef PRIMARY KEY (transacao_tef_id)
);
CREATE TABLE transcao_pix (
  integradora varchar(200),
  valor decimal(12,4),
  nf_saida_id int,
  empresa_id int,
  data_aprovacao datetime,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  sincronizado varchar(1) DEFAULT ('N'),
  status varchar(100),
  status_transacao_local varchar(1),
  terminal_id int,
  transacao_pix_id int IDENTITY(1,1) NOT NULL,
  transacao_uuid varchar(100),
  CONSTRAINT PK_transcao_pix PRIMARY KEY (transacao_pix_id)
);
CREATE TABLE trib_beneficio (
  beneficio_id int IDENTITY(1,1) NOT NULL,
  codigo varchar(30) NOT NULL,
  nome varchar(200) NOT NULL,
  tipo varchar(20) NOT NULL,
  descricao varchar(1000) NULL,
  aplica_ibs bit NOT NULL DEFAULT (0),
  aplica_cbs bit NOT NULL DEFAULT (0),
  aplica_is bit NOT NULL DEFAULT (0),
  perc_reducao decimal(15,4) NULL,
  perc_credito decimal(15,4) NULL,
  lc_referencia varchar(500) NULL,
  vigencia_inicio date NULL,
  ativo bit NOT NULL DEFAULT (1),
  CONSTRAINT PK_trib_beneficio PRIMARY KEY (beneficio_id)
);
CREATE TABLE trib_cclasstrib (
  cclasstrib_id bigint IDENTITY(1,1) NOT NULL,
  cst_codigo varchar(3) NOT NULL,
  cst_descricao varchar(500) NULL,
  cclasstrib_codigo varchar(10) NOT NULL,
  cclasstrib_nome varchar(500) NULL,
  cclasstrib_desc varchar(max) NULL,
  lc_referencia varchar(500) NULL,
  tipo_aliquota varchar(100) NULL,
  pred_ibs decimal(15,4) NULL,
  pred_cbs decimal(15,4) NULL,
  ind_trib_regular bit NULL, ind_credito_pres bit NULL, ind_mono bit NULL, ind_mono_reten bit NULL, ind_mono_ret bit NULL, ind_mono_dif bit NULL,
  credito_para varchar(100) NULL,
  vigencia_inicio date NULL,
  vigencia_fim date NULL,
  data_atualizacao datetime NULL,
  indNFe bit NULL, indNFCe bit NULL, indCTe bit NULL, indCteOS bit NULL, indBPe bit NULL, indBPeTM bit NULL, indNF3e bit NULL, indNFCom bit NULL, indNFSe bit NULL,
  criado_em datetime NOT NULL DEFAULT (getdate()),
  CONSTRAINT PK_trib_cclasstrib PRIMARY KEY (cclasstrib_id)
);
CREATE TABLE trib_cst (
  cst_codigo varchar(3) NOT NULL,
  cst_descricao varchar(500) NULL,
  indNFe bit NULL, indNFCe bit NULL, indCTe bit NULL, indCteOS bit NULL, indBPe bit NULL, indBPeTM bit NULL, indNF3e bit NULL, indNFCom bit NULL, indNFSe bit NULL,
  ind_gIBSCBS bit NULL, ind_gIBSCBSMono bit NULL, ind_gRed bit NULL, ind_gDif bit NULL, ind_gTransfCred bit NULL, indRedBC bit NULL,
  CONSTRAINT PK_trib_cst PRIMARY KEY (cst_codigo)
);
CREATE TABLE trib_regime_especial (
  regime_especial_id int IDENTITY(1,1) NOT NULL,
  codigo varchar(60),
  nome varchar(200),
  tipo varchar(1),
  descricao varchar(100),
  aplica_ibs bit,
  aplica_cbs bit,
  aplica_is bit,
  perc_reducao decimal(15,4),
  lc_referencia varchar(255),
  vigencia_inicio datetime,
  ativo bit NOT NULL DEFAULT (1),
  CONSTRAINT PK_trib_regime_especial PRIMARY KEY (regime_especial_id)
);
CREATE TABLE troca_produto_fornecedor (
  troca_produto_fornecedor_id int IDENTITY(1,1) NOT NULL,
  fornecedor_id int,
  data_lancamento datetime,
  data_baixa datetime,
  produto_id int,
  quantidade decimal(18,4),
  preco_custo decimal(15,4),
  observacao varchar(5000),
  usuario_cadastro_id int,
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  hora_cadastro time,
  hora_ultima_alteracao time,
  usuario_alteracao_id int,
  CONSTRAINT PK_troca_produto_fornecedor PRIMARY KEY (troca_produto_fornecedor_id)
);
CREATE TABLE unidade_medida (
  unidade_medida_id int IDENTITY(1,1) NOT NULL,
  nome_unidade_medida varchar(255),
  fator_conversao_entrada decimal(15,4),
  fator_conversao_saida decimal(15,4),
  sigla_saida varchar(60),
  sigla_entrada varchar(60),
  usuario_cadastro_id int,
  operador varchar(1),
  data_cadastro smalldatetime NOT NULL DEFAULT (getdate()),
  data_ultima_alteracao smalldatetime,
  usuario_alteracao_id int,
  CONSTRAINT PK_unidade_medida PRIMARY KEY (unidade_medida_id)
);
CREATE TABLE valida_registro_m105 (
  valida_registro_m105_id int IDENTITY(1, 1) NOT NULL,
  tipo_credito_pis_cofins varchar (3) NOT NULL,
  cfop varchar (4) NOT NULL,
  natureza_base_calculo_pis_cofins varchar (3) NOT NULL,
  data_cadastro smalldatetime NOT NULL DEFAULT(getdate()),
  usuario_cadastro_id int NULL,
  data_ultima_alteracao smalldatetime NULL,
  usuario_alteracao_id int NULL,
  CONSTRAINT PK_valida_registro_M105 PRIMARY KEY (valida_registro_M105_id)
);
CREATE TABLE validacaocstcfop (
  validacaocstcfop_id int IDENTITY(1,1) NOT NULL,
  cod_cst varchar(60),
  tipo varchar(1),
  cfop varchar(4),
  CONSTRAINT PK_validacaocstcfop PRIMARY KEY (validacaocstcfop_id)
);
CREATE TABLE venda_cartao (
  venda_cartao_id int IDENTITY(1,1) NOT NULL,
  bandeira_cartao_id int,
  nsu varchar(15),
  nf_saida_id int,
  data_vencimento date,
  valor_parcela decimal(15,2),
  valor_venda decimal(15,2),
  forma_pagamento_id int,
  bandeira_tef varchar(100),
  empresa_id int,
  data_baixa datetime,
  sincronizado varchar(1) DEFAULT ('N'),
  valor_recebido decimal(15,2) DEFAULT (0),
  CONSTRAINT PK_venda_cartao PRIMARY KEY (venda_cartao_id)
);
CREATE TABLE video_aula (
  video_aula_id int IDENTITY(1,1) NOT NULL,
  descricao varchar (300) NOT NULL,
  link varchar (300) NOT NULL,
  CONSTRAINT PK_video_aula PRIMARY KEY (video_aula_id)
);
CREATE TABLE trib_credito_presumido (
  codigo varchar(10) NOT NULL,
  descricao varchar(500) NULL,
  apropria_dfe bit NULL, apropria_evento bit NULL, deduz_credito bit NULL, aplica_ibs bit NULL, aplica_cbs bit NULL,
  vigencia_inicio date NOT NULL,
  vigencia_fim date NULL,
  lc_referencia varchar(500) NULL,
  cclasstrib_ref_codigo varchar(10) NULL,
  percent_ibs decimal(15,4) NULL,
  percent_cbs decimal(15,4) NULL,
  CONSTRAINT PK_trib_credito_presumido PRIMARY KEY (codigo, vigencia_inicio)
);
CREATE TABLE trib_beneficio_cst (
  beneficio_cst_id int IDENTITY(1,1) NOT NULL,
  beneficio_id int NOT NULL,
  cst_codigo varchar(3) NOT NULL,
  vigencia_inicio date NULL,
  vigencia_fim date NULL,
  ativo bit NOT NULL DEFAULT (1),
  CONSTRAINT PK_trib_beneficio_cst PRIMARY KEY (beneficio_cst_id),
  CONSTRAINT FK_trib_beneficio_cst_beneficio FOREIGN KEY (beneficio_id) REFERENCES trib_beneficio (beneficio_id)
);
CREATE TABLE trib_beneficio_cclass (
  beneficio_cclass_id int IDENTITY(1,1) NOT NULL,
  beneficio_id int NOT NULL,
  cst_codigo varchar(3) NOT NULL,
  cclasstrib_codigo varchar(10) NOT NULL,
  vigencia_inicio date NULL,
  vigencia_fim date NULL,
  ativo bit NOT NULL DEFAULT (1),
  CONSTRAINT PK_trib_beneficio_cclass PRIMARY KEY (beneficio_cclass_id),
  CONSTRAINT FK_trib_beneficio_cclass_beneficio FOREIGN KEY (beneficio_id) REFERENCES trib_beneficio (beneficio_id)
);
CREATE TABLE trib_ncm_regra (
  ncm_regra_id int IDENTITY(1,1) NOT NULL,
  ncm_expr varchar(20) NOT NULL,
  expr_tipo varchar(20) NULL,
  eh_excecao bit NOT NULL DEFAULT (0),
  beneficio_id int NULL,
  tratamento varchar(20) NULL,
  perc_reducao decimal(15,4) NULL,
  base_legal varchar(500) NULL,
  vigencia_inicio date NOT NULL,
  vigencia_fim date NULL,
  CONSTRAINT PK_trib_ncm_regra PRIMARY KEY (ncm_regra_id)
);
-- Tables whose DAOs hold their own CREATE TABLE (CriarTabelaSeNaoExistir); most programs never call it before the DAO reads or writes.
CREATE TABLE ia_log_uso (
  id int IDENTITY(1,1) NOT NULL,
  empresa_id int NOT NULL,
  usuario_id int NOT NULL,
  agente nvarchar(100) NOT NULL,
  modelo nvarchar(60) NOT NULL,
  tokens_input int NOT NULL DEFAULT (0),
  tokens_output int NOT NULL DEFAULT (0),
  custo_usd decimal(10,6) NOT NULL DEFAULT (0),
  tempo_ms int NULL,
  sucesso bit NOT NULL DEFAULT (1),
  erro_mensagem nvarchar(500) NULL,
  dados_extras nvarchar(max) NULL,
  data_execucao datetime NOT NULL DEFAULT (getdate()),
  CONSTRAINT PK_ia_log_uso PRIMARY KEY (id)
);
CREATE INDEX IX_ia_log_uso_empresa ON ia_log_uso (empresa_id, data_execucao);
CREATE TABLE ia_assistente_historico (
  id int IDENTITY(1,1) NOT NULL,
  empresa_id int NOT NULL,
  usuario_id int NOT NULL,
  conversa_id int NULL,
  pergunta varchar(500) NOT NULL,
  resposta varchar(max) NULL,
  consulta varchar(60) NULL,
  data_hora datetime NOT NULL,
  CONSTRAINT PK_ia_assistente_historico PRIMARY KEY (id)
);
CREATE INDEX IX_ia_assistente_historico_usuario ON ia_assistente_historico (empresa_id, usuario_id, data_hora);
CREATE TABLE servico_execucao (
  servico varchar(40) NOT NULL,
  empresa_id int NOT NULL,
  ultima_atividade datetime NOT NULL DEFAULT (getdate()),
  intervalo_segundos int NULL,
  host varchar(100) NULL,
  CONSTRAINT PK_servico_execucao PRIMARY KEY (servico, empresa_id)
);
CREATE TABLE relatorio_personalizado (
  relatorio_id int IDENTITY(1,1) NOT NULL,
  nome varchar(200) NOT NULL,
  descricao varchar(500) NULL,
  tabela varchar(200) NULL,
  consulta_sql varchar(max) NULL,
  colunas_json varchar(max) NULL,
  filtro_where varchar(max) NULL,
  filtros_json varchar(max) NULL,
  campo_agrupamento varchar(200) NULL,
  titulo varchar(500) NULL,
  orientacao varchar(20) NULL CONSTRAINT DF_relatorio_personalizado_orient DEFAULT 'Retrato',
  max_linhas int NULL CONSTRAINT DF_relatorio_personalizado_maxlin DEFAULT 0,
  data_criacao datetime NULL CONSTRAINT DF_relatorio_personalizado_dtcri DEFAULT getdate(),
  data_modificacao datetime NULL CONSTRAINT DF_relatorio_personalizado_dtmod DEFAULT getdate(),
  CONSTRAINT PK_relatorio_personalizado PRIMARY KEY (relatorio_id)
);
CREATE TABLE whatsapp_mensagem_log (
  whatsapp_mensagem_log_id int IDENTITY(1,1) NOT NULL,
  empresa_id int NOT NULL,
  telefone varchar(20) NOT NULL,
  mensagem_recebida varchar(1000) NOT NULL,
  consulta_selecionada varchar(50) NULL,
  parametros_json varchar(500) NULL,
  resposta_enviada varchar(4000) NULL,
  sucesso bit NOT NULL DEFAULT (0),
  erro_mensagem varchar(500) NULL,
  tempo_total_ms int NULL,
  data_hora datetime NOT NULL DEFAULT (getdate()),
  CONSTRAINT PK_whatsapp_mensagem_log PRIMARY KEY (whatsapp_mensagem_log_id)
);
CREATE TABLE produtos (
  descricao varchar(200) NULL,
  codigo varchar(60) NULL,
  ncm varchar(10) NULL
);
ALTER TABLE pre_venda_fatura ADD CONSTRAINT FK_pre_venda_fatura_pre_venda FOREIGN KEY (pre_venda_id) REFERENCES pre_venda (pre_venda_id);
ALTER TABLE login ADD CONSTRAINT FK_login_pessoa FOREIGN KEY (pessoa_id) REFERENCES pessoa (pessoa_id);
ALTER TABLE pessoa ADD CONSTRAINT FK_pessoa_empresa FOREIGN KEY (empresa_id) REFERENCES empresa (empresa_id);
ALTER TABLE produto ADD CONSTRAINT FK_produto_empresa FOREIGN KEY (empresa_id) REFERENCES empresa (empresa_id);
ALTER TABLE cfop ADD CONSTRAINT FK_cfop_natureza_operacao FOREIGN KEY (natureza_operacao_id) REFERENCES natureza_operacao (natureza_operacao_id);
ALTER TABLE cardapio_impressora ADD CONSTRAINT FK_cardapio_impressora_cardapio FOREIGN KEY (cardapio_id) REFERENCES cardapio (cardapio_id);
ALTER TABLE producao_item ADD CONSTRAINT FK_producao_item_producao FOREIGN KEY (producao_id) REFERENCES producao (producao_id) ON UPDATE CASCADE ON DELETE CASCADE;
ALTER TABLE producao_item_insumos ADD CONSTRAINT FK_producao_item_insumos_producao_item FOREIGN KEY (producao_item_id) REFERENCES producao_item (producao_item_id) ON UPDATE CASCADE ON DELETE CASCADE;
ALTER TABLE pessoa_dado_bancario ADD CONSTRAINT AK_pessoa_dado_bancario_pessoa_id UNIQUE (pessoa_id);
GO
CREATE FUNCTION dbo.fn_trib_ncm_resolver_v3 (@ncm varchar(20), @dt date, @somente_mais_especifica bit)
RETURNS TABLE
AS
RETURN
(
  SELECT c.ncm_regra_id, c.ncm_expr, c.expr_tipo, c.eh_excecao, c.beneficio_id, c.tratamento, c.perc_reducao, c.base_legal,
         c.vigencia_inicio, c.vigencia_fim, c.tgt_len
    FROM (SELECT r.*, CASE WHEN UPPER(r.expr_tipo) LIKE 'POSIC%' THEN 4
                           WHEN UPPER(r.expr_tipo) LIKE 'SUBPOS%' THEN 6
                           WHEN UPPER(r.expr_tipo) LIKE 'CODIG%' THEN 8
                           WHEN LEN(REPLACE(REPLACE(REPLACE(REPLACE(r.ncm_expr, '.', ''), '-', ''), '/', ''), ' ', '')) <= 4 THEN 4
                           WHEN LEN(REPLACE(REPLACE(REPLACE(REPLACE(r.ncm_expr, '.', ''), '-', ''), '/', ''), ' ', '')) <= 6 THEN 6
                           ELSE 8 END AS tgt_len
            FROM trib_ncm_regra r
           WHERE @dt BETWEEN r.vigencia_inicio AND ISNULL(r.vigencia_fim, '9999-12-31')) c
   WHERE c.eh_excecao = 0
     AND LEFT(REPLACE(REPLACE(REPLACE(REPLACE(ISNULL(@ncm, ''), '.', ''), '-', ''), '/', ''), ' ', ''), c.tgt_len)
       = LEFT(REPLACE(REPLACE(REPLACE(REPLACE(c.ncm_expr, '.', ''), '-', ''), '/', ''), ' ', ''), c.tgt_len)
     AND NOT EXISTS (SELECT 1 FROM trib_ncm_regra e
                      WHERE e.eh_excecao = 1
                        AND @dt BETWEEN e.vigencia_inicio AND ISNULL(e.vigencia_fim, '9999-12-31')
                        AND LEN(REPLACE(REPLACE(REPLACE(REPLACE(e.ncm_expr, '.', ''), '-', ''), '/', ''), ' ', '')) >= c.tgt_len
                        AND LEFT(REPLACE(REPLACE(REPLACE(REPLACE(ISNULL(@ncm, ''), '.', ''), '-', ''), '/', ''), ' ', ''), LEN(REPLACE(REPLACE(REPLACE(REPLACE(e.ncm_expr, '.', ''), '-', ''), '/', ''), ' ', '')))
                          = REPLACE(REPLACE(REPLACE(REPLACE(e.ncm_expr, '.', ''), '-', ''), '/', ''), ' ', ''))
     AND (@somente_mais_especifica = 0 OR c.tgt_len = (SELECT MAX(CASE WHEN LEN(REPLACE(REPLACE(REPLACE(REPLACE(x.ncm_expr, '.', ''), '-', ''), '/', ''), ' ', '')) <= 4 THEN 4
                                                                  WHEN LEN(REPLACE(REPLACE(REPLACE(REPLACE(x.ncm_expr, '.', ''), '-', ''), '/', ''), ' ', '')) <= 6 THEN 6 ELSE 8 END)
                                                         FROM trib_ncm_regra x
                                                        WHERE x.eh_excecao = 0
                                                          AND @dt BETWEEN x.vigencia_inicio AND ISNULL(x.vigencia_fim, '9999-12-31')
                                                          AND LEFT(REPLACE(REPLACE(REPLACE(REPLACE(ISNULL(@ncm, ''), '.', ''), '-', ''), '/', ''), ' ', ''), LEN(REPLACE(REPLACE(REPLACE(REPLACE(x.ncm_expr, '.', ''), '-', ''), '/', ''), ' ', '')))
                                                            = REPLACE(REPLACE(REPLACE(REPLACE(x.ncm_expr, '.', ''), '-', ''), '/', ''), ' ', '')))
)
GO
CREATE PROCEDURE dbo.sp_validar_cst_cclasstrib
  @cst_codigo varchar(10), @cclasstrib_codigo varchar(20), @modelo varchar(2), @emissao_data date, @destino_uf char(2),
  @mensagem nvarchar(4000) OUTPUT
AS
BEGIN
  SET @mensagem = NULL;
  IF NOT EXISTS (SELECT 1 FROM trib_cst WHERE cst_codigo = @cst_codigo)
    SET @mensagem = 'ERRO: CST inexistente em trib_cst: ' + ISNULL(@cst_codigo, '');
  ELSE IF NOT EXISTS (SELECT 1 FROM trib_cclasstrib WHERE cst_codigo = @cst_codigo AND cclasstrib_codigo = @cclasstrib_codigo
                         AND @emissao_data >= ISNULL(vigencia_inicio, '0001-01-01') AND @emissao_data <= ISNULL(vigencia_fim, '9999-12-31'))
    SET @mensagem = 'ERRO: cClassTrib ' + ISNULL(@cclasstrib_codigo, '') + ' não encontrada/vigente para o CST ' + @cst_codigo + ' na data ' + CONVERT(varchar(10), @emissao_data, 120) + '.';
  ELSE IF EXISTS (SELECT 1 FROM trib_cclasstrib WHERE cst_codigo = @cst_codigo AND cclasstrib_codigo = @cclasstrib_codigo
                     AND ((@modelo = '55' AND indNFe = 0) OR (@modelo = '65' AND indNFCe = 0)))
    SET @mensagem = 'ERRO: cClassTrib ' + @cclasstrib_codigo + ' não se aplica ao modelo ' + @modelo + '.';
END
GO
CREATE PROCEDURE spGeraSpedFiscal
  @Path varchar(500), @FileName varchar(200), @data_inicial varchar(30), @data_final varchar(30), @empresa_id int,
  @versao varchar(10), @finalidade varchar(10), @data_inventario varchar(30), @tipo_inventario varchar(10), @ContaSpedInventario varchar(60)
AS
BEGIN
  SELECT linha FROM registro_sped
   WHERE empresa_id = @empresa_id AND tipo_sped = 'F' AND data BETWEEN CAST(@data_inicial AS date) AND CAST(@data_final AS date)
   ORDER BY registro_sped_id;
END
GO
-- Rows the program needs on a new database: the company, the states, the company's city and the first back-office login
-- (ADMIN, password 123456 stored as UTEIS.Criptografia.CriptografaTexto("123456"), as 019_BLL/src/LoginBll.cs stores it).
SET IDENTITY_INSERT empresa ON;
INSERT INTO empresa (empresa_id, nome_empresa, razao_social, logradouro, numero, complemento, referencia, bairro, cep, codibge, cnae, ie, im, cnpj, telefone, email)
VALUES (1, 'EMPRESA', 'EMPRESA', '', '', '', '', '', '', '3550308', '', '', '', '', '', '');
SET IDENTITY_INSERT empresa OFF;
INSERT INTO estado (estado_id, sigla_estado) VALUES (11, 'RO');
INSERT INTO estado (estado_id, sigla_estado) VALUES (12, 'AC');
INSERT INTO estado (estado_id, sigla_estado) VALUES (13, 'AM');
INSERT INTO estado (estado_id, sigla_estado) VALUES (14, 'RR');
INSERT INTO estado (estado_id, sigla_estado) VALUES (15, 'PA');
INSERT INTO estado (estado_id, sigla_estado) VALUES (16, 'AP');
INSERT INTO estado (estado_id, sigla_estado) VALUES (17, 'TO');
INSERT INTO estado (estado_id, sigla_estado) VALUES (21, 'MA');
INSERT INTO estado (estado_id, sigla_estado) VALUES (22, 'PI');
INSERT INTO estado (estado_id, sigla_estado) VALUES (23, 'CE');
INSERT INTO estado (estado_id, sigla_estado) VALUES (24, 'RN');
INSERT INTO estado (estado_id, sigla_estado) VALUES (25, 'PB');
INSERT INTO estado (estado_id, sigla_estado) VALUES (26, 'PE');
INSERT INTO estado (estado_id, sigla_estado) VALUES (27, 'AL');
INSERT INTO estado (estado_id, sigla_estado) VALUES (28, 'SE');
INSERT INTO estado (estado_id, sigla_estado) VALUES (29, 'BA');
INSERT INTO estado (estado_id, sigla_estado) VALUES (31, 'MG');
INSERT INTO estado (estado_id, sigla_estado) VALUES (32, 'ES');
INSERT INTO estado (estado_id, sigla_estado) VALUES (33, 'RJ');
INSERT INTO estado (estado_id, sigla_estado) VALUES (35, 'SP');
INSERT INTO estado (estado_id, sigla_estado) VALUES (41, 'PR');
INSERT INTO estado (estado_id, sigla_estado) VALUES (42, 'SC');
INSERT INTO estado (estado_id, sigla_estado) VALUES (43, 'RS');
INSERT INTO estado (estado_id, sigla_estado) VALUES (50, 'MS');
INSERT INTO estado (estado_id, sigla_estado) VALUES (51, 'MT');
INSERT INTO estado (estado_id, sigla_estado) VALUES (52, 'GO');
INSERT INTO estado (estado_id, sigla_estado) VALUES (53, 'DF');
INSERT INTO cidade (cod_cidade, nome_cidade, estado) VALUES ('3550308', 'SAO PAULO', 'SP');
SET IDENTITY_INSERT pessoa ON;
INSERT INTO pessoa (pessoa_id, nome_pessoa, razao_social, tipo_funcionario, tipo_cliente, tipo_fornecedor, tipo_fabricante, tipo_transportador, tipo_emitente, tipo_vendedor, tipo_tecnico, tipo_entregador, inativo, empresa_id)
VALUES (1, 'ADMIN', 'ADMIN', 'S', 'N', 'N', 'N', 'N', 'N', 'N', 'N', 'N', 'N', 1);
SET IDENTITY_INSERT pessoa OFF;
SET IDENTITY_INSERT login ON;
INSERT INTO login (login_id, pessoa_id, nome_login, senha, supervisor, operador, administrador, inativo)
VALUES (1, 1, 'ADMIN', '3z+CzncnOj/lW9qVTFiuyw==', 'S', 'S', 'S', 'N');
SET IDENTITY_INSERT login OFF;
INSERT INTO login_senhas (pessoa_id, senha, data) VALUES (1, '3z+CzncnOj/lW9qVTFiuyw==', getdate());
GO
-- First-start rows the list screens and the first login need on an empty database.
-- Grid layouts (formata_grade) of the list screens the start-up migrations do not seed: each list screen selects the
-- nome_campo of its rows (by ordem) and shows them with these captions, widths and formats.
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmEntrega', 'Id. NF', '80', '', '', 'x', '', 'A.nf_saida_id', 1),
('FrmEntrega', 'Pré-Venda', '80', '', '', 'x', '', 'NS.pre_venda_id', 2),
('FrmEntrega', 'Data Saída', '100', 'DT', '', 'x', '', 'NS.data_saida', 3),
('FrmEntrega', 'Cliente', '250', '', '', 'x', '', 'P.nome_pessoa', 4),
('FrmEntrega', 'Previsão Entrega', '100', 'DT', '', 'x', '', 'A.data_previsao_entrega', 5);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmANP', 'Id', '80', '', '', 'x', '', 'anp_id', 1),
('FrmANP', 'Codigo', '100', '', '', 'x', '', 'codigo_anp', 2),
('FrmANP', 'Descrição', '400', '', '', 'x', '', 'nome_anp', 3);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmAliquotaEcf', 'Id', '80', '', '', 'x', '', 'aliquota_ecf_id', 1),
('FrmAliquotaEcf', 'Código', '100', '', '', 'x', '', 'cod_aliquota_ecf', 2),
('FrmAliquotaEcf', 'Descrição', '250', '', '', 'x', '', 'nome_aliquota_ecf', 3);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmCest', 'Id', '80', '', '', 'x', '', 'cest_id', 1),
('FrmCest', 'Cest', '100', '', '', 'x', '', 'cest', 2),
('FrmCest', 'Descrição', '400', '', '', 'x', '', 'descricao', 3),
('FrmCest', 'NCM', '100', '', '', 'x', '', 'ncm', 4),
('FrmCest', 'Item', '60', '', '', 'x', '', 'item', 5),
('FrmCest', 'Categoria', '150', '', '', 'x', '', 'categoria', 6);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmCfop', 'CFOP', '80', '', '', 'x', '', 'cfop', 1),
('FrmCfop', 'Descrição', '500', '', '', 'x', '', 'nome_cfop', 2);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmControlePerda', 'Id', '80', '', '', 'x', '', 'CP.controle_perda_id', 1),
('FrmControlePerda', 'Data', '100', 'DT', '', 'x', '', 'CP.data', 2),
('FrmControlePerda', 'Quantidade', '100', 'N2', '', 'x', '', 'CP.quantidade', 3),
('FrmControlePerda', 'Observação', '250', '', '', 'x', '', 'CP.observacao', 4),
('FrmControlePerda', 'EAN', '120', '', '', 'x', '', 'P.ean_principal', 5),
('FrmControlePerda', 'Produto', '250', '', '', 'x', '', 'P.nome_produto', 6),
('FrmControlePerda', 'Fornecedor', '250', '', '', 'x', '', 'PS.nome_pessoa', 7);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmCotacao', 'Id', '80', '', '', 'x', '', 'cotacao_id', 1),
('FrmCotacao', 'Data Cadastro', '120', 'DT', '', 'x', '', 'data_cadastro', 2);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmCstIpi', 'CST', '80', '', '', 'x', '', 'cod_cst_ipi', 1),
('FrmCstIpi', 'Descrição', '400', '', '', 'x', '', 'nome_ipi', 2);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmCstPisCofins', 'Id', '80', '', '', 'x', '', 'cst_piscofins_id', 1),
('FrmCstPisCofins', 'Código CST', '100', '', '', 'x', '', 'cod_cst', 2),
('FrmCstPisCofins', 'Descrição', '400', '', '', 'x', '', 'descricao_cst', 3),
('FrmCstPisCofins', 'Tipo', '60', '', '', 'x', '', 'tipo', 4);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmDevolucao', 'Id', '80', '', '', 'x', '', 'a.devolucao_id', 1),
('FrmDevolucao', 'Cliente', '250', '', '', 'x', '', 'b.nome_pessoa', 2),
('FrmDevolucao', 'Destino Crédito', '100', '', '', 'x', '', 'a.destino_credito', 3),
('FrmDevolucao', 'NF Origem', '80', '', '', 'x', '', 'a.nf_saida_id_origem', 4),
('FrmDevolucao', 'NF Destino', '80', '', '', 'x', '', 'a.nf_saida_id_destino', 5),
('FrmDevolucao', 'Data Devolução', '100', 'DT', '', 'x', '', 'a.data_devolucao', 6),
('FrmDevolucao', 'Valor', '100', 'N2', '', 'x', '', 'a.valor', 7);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmEnquadramentoIpi', 'Código', '100', '', '', 'x', '', 'cod_enquadramento_ipi', 1),
('FrmEnquadramentoIpi', 'Descrição', '500', '', '', 'x', '', 'nome_enquadramento_ipi', 2);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmFabricante', 'Id', '80', '', '', 'x', '', 'P.pessoa_id', 1),
('FrmFabricante', 'Nome', '250', '', '', 'x', '', 'P.nome_pessoa', 2),
('FrmFabricante', 'Razão Social', '250', '', '', 'x', '', 'P.razao_social', 3),
('FrmFabricante', 'Telefone', '100', '', '', 'x', '', 'PC.telefone_comercial', 4),
('FrmFabricante', 'Celular', '100', '', '', 'x', '', 'pc.telefone_celular', 5),
('FrmFabricante', 'CPF/CNPJ', '120', '', '', 'x', '', 'PD.cpfcnpj', 6),
('FrmFabricante', 'IE', '100', '', '', 'x', '', 'PD.ie', 7),
('FrmFabricante', 'Cidade', '150', '', '', 'x', '', 'c.nome_cidade', 8),
('FrmFabricante', 'UF', '40', '', '', 'x', '', 'c.estado', 9);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmFornecedor', 'Id', '80', '', '', 'x', '', 'P.pessoa_id', 1),
('FrmFornecedor', 'Nome', '250', '', '', 'x', '', 'P.nome_pessoa', 2),
('FrmFornecedor', 'Razão Social', '250', '', '', 'x', '', 'P.razao_social', 3),
('FrmFornecedor', 'Telefone', '100', '', '', 'x', '', 'PC.telefone_comercial', 4),
('FrmFornecedor', 'Celular', '100', '', '', 'x', '', 'pc.telefone_celular', 5),
('FrmFornecedor', 'CPF/CNPJ', '120', '', '', 'x', '', 'PD.cpfcnpj', 6),
('FrmFornecedor', 'IE', '100', '', '', 'x', '', 'PD.ie', 7),
('FrmFornecedor', 'Cidade', '150', '', '', 'x', '', 'c.nome_cidade', 8),
('FrmFornecedor', 'UF', '40', '', '', 'x', '', 'c.estado', 9);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmTransportador', 'Id', '80', '', '', 'x', '', 'P.pessoa_id', 1),
('FrmTransportador', 'Nome', '250', '', '', 'x', '', 'P.nome_pessoa', 2),
('FrmTransportador', 'Razão Social', '250', '', '', 'x', '', 'P.razao_social', 3),
('FrmTransportador', 'Telefone', '100', '', '', 'x', '', 'PC.telefone_comercial', 4),
('FrmTransportador', 'Celular', '100', '', '', 'x', '', 'pc.telefone_celular', 5),
('FrmTransportador', 'CPF/CNPJ', '120', '', '', 'x', '', 'PD.cpfcnpj', 6),
('FrmTransportador', 'IE', '100', '', '', 'x', '', 'PD.ie', 7),
('FrmTransportador', 'Cidade', '150', '', '', 'x', '', 'c.nome_cidade', 8),
('FrmTransportador', 'UF', '40', '', '', 'x', '', 'c.estado', 9);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmFuncionario', 'Id', '80', '', '', 'x', '', 'P.pessoa_id', 1),
('FrmFuncionario', 'Nome', '250', '', '', 'x', '', 'P.nome_pessoa', 2),
('FrmFuncionario', 'Telefone', '100', '', '', 'x', '', 'PC.telefone_residencial', 3),
('FrmFuncionario', 'Celular', '100', '', '', 'x', '', 'pc.telefone_celular', 4),
('FrmFuncionario', 'CPF/CNPJ', '120', '', '', 'x', '', 'PD.cpfcnpj', 5),
('FrmFuncionario', 'RG', '100', '', '', 'x', '', 'PD.rg', 6),
('FrmFuncionario', 'Cidade', '150', '', '', 'x', '', 'c.nome_cidade', 7),
('FrmFuncionario', 'UF', '40', '', '', 'x', '', 'c.estado', 8);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmTecnico', 'Id', '80', '', '', 'x', '', 'P.pessoa_id', 1),
('FrmTecnico', 'Nome', '250', '', '', 'x', '', 'P.nome_pessoa', 2),
('FrmTecnico', 'Telefone', '100', '', '', 'x', '', 'PC.telefone_residencial', 3),
('FrmTecnico', 'Celular', '100', '', '', 'x', '', 'pc.telefone_celular', 4),
('FrmTecnico', 'CPF/CNPJ', '120', '', '', 'x', '', 'PD.cpfcnpj', 5),
('FrmTecnico', 'RG', '100', '', '', 'x', '', 'PD.rg', 6),
('FrmTecnico', 'Cidade', '150', '', '', 'x', '', 'c.nome_cidade', 7),
('FrmTecnico', 'UF', '40', '', '', 'x', '', 'c.estado', 8);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmVendedor', 'Id', '80', '', '', 'x', '', 'P.pessoa_id', 1),
('FrmVendedor', 'Nome', '250', '', '', 'x', '', 'P.nome_pessoa', 2),
('FrmVendedor', 'Telefone', '100', '', '', 'x', '', 'PC.telefone_residencial', 3),
('FrmVendedor', 'Celular', '100', '', '', 'x', '', 'pc.telefone_celular', 4),
('FrmVendedor', 'CPF/CNPJ', '120', '', '', 'x', '', 'PD.cpfcnpj', 5),
('FrmVendedor', 'RG', '100', '', '', 'x', '', 'PD.rg', 6),
('FrmVendedor', 'Cidade', '150', '', '', 'x', '', 'c.nome_cidade', 7),
('FrmVendedor', 'UF', '40', '', '', 'x', '', 'c.estado', 8);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmGeneroSped', 'Id', '80', '', '', 'x', '', 'genero_sped_id', 1),
('FrmGeneroSped', 'Código', '100', '', '', 'x', '', 'cod_genero_sped', 2),
('FrmGeneroSped', 'Descrição', '400', '', '', 'x', '', 'nome_genero_sped', 3);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmGrupoTributacao', 'Id', '80', '', '', 'x', '', 'GT.grupo_tributacao_id', 1),
('FrmGrupoTributacao', 'Descrição', '250', '', '', 'x', '', 'GT.nome_grupo', 2),
('FrmGrupoTributacao', 'Alíquota ECF', '250', '', '', 'x', '', 'AE.nome_aliquota_ecf', 3);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmIbpt', 'Id', '80', '', '', 'x', '', 'ibpt_id', 1),
('FrmIbpt', 'Código', '100', '', '', 'x', '', 'codigo', 2),
('FrmIbpt', 'EX', '40', '', '', 'x', '', 'ex', 3),
('FrmIbpt', 'Tipo', '40', '', '', 'x', '', 'tipo', 4),
('FrmIbpt', 'Descrição', '300', '', '', 'x', '', 'descricao', 5),
('FrmIbpt', 'Nacional Federal', '100', 'N2', '', 'x', '', 'nacionalfederal', 6),
('FrmIbpt', 'Importados Federal', '100', 'N2', '', 'x', '', 'importadosfederal', 7),
('FrmIbpt', 'Estadual', '100', 'N2', '', 'x', '', 'estadual', 8),
('FrmIbpt', 'Municipal', '100', 'N2', '', 'x', '', 'municipal', 9),
('FrmIbpt', 'Vigência Início', '100', 'DT', '', 'x', '', 'vigenciainicio', 10),
('FrmIbpt', 'Vigência Fim', '100', 'DT', '', 'x', '', 'vigenciafim', 11),
('FrmIbpt', 'Chave', '100', '', '', 'x', '', 'chave', 12),
('FrmIbpt', 'Versão', '80', '', '', 'x', '', 'versao', 13),
('FrmIbpt', 'Fonte', '100', '', '', 'x', '', 'fonte', 14);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmLocalEstoque', 'Id', '80', '', '', 'x', '', 'le.local_estoque_id', 1),
('FrmLocalEstoque', 'Nome', '250', '', '', 'x', '', 'le.nome', 2),
('FrmLocalEstoque', 'Id. Empresa', '80', '', '', 'x', '', 'le.empresa_id', 3),
('FrmLocalEstoque', 'Empresa', '250', '', '', 'x', '', 'e.nome_empresa', 4);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmMotivoPerda', 'Id', '80', '', '', 'x', '', 'motivo_perda_id', 1),
('FrmMotivoPerda', 'Descrição', '400', '', '', 'x', '', 'descricao', 2);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmNcm', 'NCM', '100', '', '', 'x', '', 'cod_ncm', 1),
('FrmNcm', 'Descrição', '500', '', '', 'x', '', 'nome_ncm', 2);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmNfEntrada', 'Id', '80', '', '', 'x', '', 'E.nf_entrada_id', 1),
('FrmNfEntrada', 'Emissão', '100', 'DT', '', 'x', '', 'E.data_emissao', 2),
('FrmNfEntrada', 'Entrada', '100', 'DT', '', 'x', '', 'E.data_entrada', 3),
('FrmNfEntrada', 'Modelo', '50', '', '', 'x', '', 'E.modelo', 4),
('FrmNfEntrada', 'Série', '50', '', '', 'x', '', 'E.serie', 5),
('FrmNfEntrada', 'Sub Série', '50', '', '', 'x', '', 'E.subserie', 6),
('FrmNfEntrada', 'Nº da Nota', '100', '', '', 'x', '', 'E.numero_nota', 7),
('FrmNfEntrada', 'CPF/CNPJ', '120', '', '', 'x', '', 'PD.cpfcnpj', 8),
('FrmNfEntrada', 'Fornecedor', '250', '', '', 'x', '', 'P.nome_pessoa', 9),
('FrmNfEntrada', 'UF', '40', '', '', 'x', '', 'CI.estado', 10),
('FrmNfEntrada', 'Valor NF', '100', 'N2', '', 'x', '', 'E.valor_nf', 11),
('FrmNfEntrada', 'Valor Produtos', '100', 'N2', '', 'x', '', 'E.valor_produtos', 12),
('FrmNfEntrada', 'Frete', '100', 'N2', '', 'x', '', 'E.valor_frete', 13),
('FrmNfEntrada', 'IPI', '100', 'N2', '', 'x', '', 'E.valor_ipi', 14),
('FrmNfEntrada', 'Despesas', '100', 'N2', '', 'x', '', 'E.valor_despesas', 15),
('FrmNfEntrada', 'Seguro', '100', 'N2', '', 'x', '', 'E.valor_seguro', 16),
('FrmNfEntrada', 'Desconto', '100', 'N2', '', 'x', '', 'E.valor_desconto', 17),
('FrmNfEntrada', 'ICMS', '100', 'N2', '', 'x', '', 'E.valor_icms', 18),
('FrmNfEntrada', 'ICMS ST', '100', 'N2', '', 'x', '', 'E.valor_icms_st', 19),
('FrmNfEntrada', 'ISS', '100', 'N2', '', 'x', '', 'E.valor_iss', 20),
('FrmNfEntrada', 'PIS', '100', 'N2', '', 'x', '', 'E.valor_pis', 21),
('FrmNfEntrada', 'COFINS', '100', 'N2', '', 'x', '', 'E.valor_cofins', 22),
('FrmNfEntrada', 'Base ICMS', '100', 'N2', '', 'x', '', 'E.base_icms', 23),
('FrmNfEntrada', 'Base ICMS ST', '100', 'N2', '', 'x', '', 'E.base_icms_st', 24),
('FrmNfEntrada', 'Status', '60', '', '', 'x', '', 'E.status_nf_entrada', 31),
('FrmNfEntrada', 'Chave', '300', '', '', 'x', '', 'E.chavenfe', 32),
('FrmNfEntrada', 'Diferença', '100', 'N2', '', 'x', '', 'E.valor_diferenca', 33);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmNfSaida', 'Id. NF.', '80', '', '', 'x', '', 'NS.nf_saida_id', 1),
('FrmNfSaida', 'Emissão', '100', 'DT', '', 'x', '', 'NS.data_emissao', 2),
('FrmNfSaida', 'Saída', '100', 'DT', '', 'x', '', 'NS.data_saida', 3),
('FrmNfSaida', 'Modelo', '50', '', '', 'x', '', 'NS.modelo', 4),
('FrmNfSaida', 'Série', '50', '', '', 'x', '', 'NS.serie', 5),
('FrmNfSaida', 'Sub Série', '50', '', '', 'x', '', 'NS.subserie', 6),
('FrmNfSaida', 'Nº Nota', '100', '', '', 'x', '', 'NS.numero_nota', 7),
('FrmNfSaida', 'Cliente', '250', '', '', 'x', '', 'P.nome_pessoa', 8),
('FrmNfSaida', 'Valor NF', '100', 'N2', '', 'x', '', 'NS.valor_nf', 9),
('FrmNfSaida', 'Valor Produtos', '100', 'N2', '', 'x', '', 'NS.valor_produtos', 10),
('FrmNfSaida', 'Frete', '100', 'N2', '', 'x', '', 'NS.valor_frete', 11),
('FrmNfSaida', 'IPI', '100', 'N2', '', 'x', '', 'NS.valor_ipi', 12),
('FrmNfSaida', 'Despesas', '100', 'N2', '', 'x', '', 'NS.valor_despesas', 13),
('FrmNfSaida', 'Seguro', '100', 'N2', '', 'x', '', 'NS.valor_seguro', 14),
('FrmNfSaida', 'Desconto', '100', 'N2', '', 'x', '', 'NS.valor_desconto', 15),
('FrmNfSaida', 'ICMS', '100', 'N2', '', 'x', '', 'NS.valor_icms', 16),
('FrmNfSaida', 'ICMS ST', '100', 'N2', '', 'x', '', 'NS.valor_icms_st', 17),
('FrmNfSaida', 'ISS', '100', 'N2', '', 'x', '', 'NS.valor_iss', 18),
('FrmNfSaida', 'PIS', '100', 'N2', '', 'x', '', 'NS.valor_pis', 19),
('FrmNfSaida', 'COFINS', '100', 'N2', '', 'x', '', 'NS.valor_cofins', 20),
('FrmNfSaida', 'Base ICMS', '100', 'N2', '', 'x', '', 'NS.base_icms', 21),
('FrmNfSaida', 'Base ICMS ST', '100', 'N2', '', 'x', '', 'NS.base_icms_st', 22),
('FrmNfSaida', 'Status', '60', '', '', 'x', '', 'NS.status_nf_saida', 23),
('FrmNfSaida', 'Chave', '300', '', '', 'x', '', 'NS.chavenfe', 24),
('FrmNfSaida', 'Status SEFAZ', '80', '', '', 'x', '', 'NS.status_sefaz', 25),
('FrmNfSaida', 'Recibo SEFAZ', '120', '', '', 'x', '', 'NS.recibo_sefaz', 26),
('FrmNfSaida', 'Protocolo SEFAZ', '120', '', '', 'x', '', 'NS.protocolo_sefaz', 27);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmNfSaidaManifestoDocumento', 'Id', '80', '', '', 'x', '', 'M.nf_saida_manifesto_documento_id', 1),
('FrmNfSaidaManifestoDocumento', 'Modelo', '50', '', '', 'x', '', 'M.modelo', 2),
('FrmNfSaidaManifestoDocumento', 'Série', '50', '', '', 'x', '', 'M.serie', 3),
('FrmNfSaidaManifestoDocumento', 'Nº Nota', '100', '', '', 'x', '', 'M.nMDF', 4),
('FrmNfSaidaManifestoDocumento', 'Emissão', '100', 'DT', '', 'x', '', 'M.dhEmi', 5),
('FrmNfSaidaManifestoDocumento', 'Chave', '300', '', '', 'x', '', 'M.chave_mdfe', 6),
('FrmNfSaidaManifestoDocumento', 'Status SEFAZ', '80', '', '', 'x', '', 'M.status_sefaz', 7);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmPedidoCompra', 'Id', '80', '', '', 'x', '', 'NS.pedido_compra_id', 1),
('FrmPedidoCompra', 'Emissão', '100', 'DT', '', 'x', '', 'NS.data_emissao', 2),
('FrmPedidoCompra', 'Previsão Entrega', '100', 'DT', '', 'x', '', 'NS.data_previsao_entrega', 3),
('FrmPedidoCompra', 'Entrega', '100', 'DT', '', 'x', '', 'NS.data_entrega', 4),
('FrmPedidoCompra', 'Nº Pedido', '100', '', '', 'x', '', 'NS.numero_pedido_compra', 5),
('FrmPedidoCompra', 'Nome', '250', '', '', 'x', '', 'P.nome_pessoa', 6),
('FrmPedidoCompra', 'Valor Pedido', '100', 'N2', '', 'x', '', 'NS.valor_pedido_compra', 7),
('FrmPedidoCompra', 'Valor Produtos', '100', 'N2', '', 'x', '', 'NS.valor_produtos', 8),
('FrmPedidoCompra', 'Frete', '100', 'N2', '', 'x', '', 'NS.valor_frete', 9),
('FrmPedidoCompra', 'IPI', '100', 'N2', '', 'x', '', 'NS.valor_ipi', 10),
('FrmPedidoCompra', 'Despesas', '100', 'N2', '', 'x', '', 'NS.valor_despesas', 11),
('FrmPedidoCompra', 'Seguro', '100', 'N2', '', 'x', '', 'NS.valor_seguro', 12),
('FrmPedidoCompra', 'Desconto', '100', 'N2', '', 'x', '', 'NS.valor_desconto', 13),
('FrmPedidoCompra', 'ICMS', '100', 'N2', '', 'x', '', 'NS.valor_icms', 14),
('FrmPedidoCompra', 'ICMS ST', '100', 'N2', '', 'x', '', 'NS.valor_icms_st', 15),
('FrmPedidoCompra', 'ISS', '100', 'N2', '', 'x', '', 'NS.valor_iss', 16),
('FrmPedidoCompra', 'PIS', '100', 'N2', '', 'x', '', 'NS.valor_pis', 17),
('FrmPedidoCompra', 'COFINS', '100', 'N2', '', 'x', '', 'NS.valor_cofins', 18),
('FrmPedidoCompra', 'Base ICMS', '100', 'N2', '', 'x', '', 'NS.base_icms', 19),
('FrmPedidoCompra', 'Base ICMS ST', '100', 'N2', '', 'x', '', 'NS.base_icms_st', 20),
('FrmPedidoCompra', 'Status', '60', '', '', 'x', '', 'NS.status_pedido_compra', 21);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmProduto', 'Acabado', '60', '', '', 'x', '', 'p.produto_acabado', 1),
('FrmProduto', 'Id', '80', '', '', 'x', '', 'p.produto_id', 2),
('FrmProduto', 'Descrição', '300', '', '', 'x', '', 'p.nome_produto', 3),
('FrmProduto', 'Id. PIS/COFINS', '80', '', '', 'x', '', 'p.tipo_piscofins_id', 4),
('FrmProduto', 'Tipo PIS/COFINS', '150', '', '', 'x', '', 'TP.nome_tipo', 5),
('FrmProduto', 'EAN', '120', '', '', 'x', '', 'p.ean_principal', 6),
('FrmProduto', 'CEST', '80', '', '', 'x', '', 'p.cest', 7),
('FrmProduto', 'UN', '40', '', '', 'x', '', 'UN.sigla_saida', 8),
('FrmProduto', 'Grupo', '150', '', '', 'x', '', 'GR.nome_grupo', 9),
('FrmProduto', 'Subgrupo', '150', '', '', 'x', '', 'SG.nome_subgrupo', 10),
('FrmProduto', 'Categoria', '150', '', '', 'x', '', 'CA.nome_categoria', 11),
('FrmProduto', 'Seção', '150', '', '', 'x', '', 'S.nome_secao', 12),
('FrmProduto', 'NCM', '80', '', '', 'x', '', 'p.ncm', 13),
('FrmProduto', 'Referência', '100', '', '', 'x', '', 'p.referencia', 14),
('FrmProduto', 'Unidade', '100', '', '', 'x', '', 'UN.nome_unidade_medida', 15),
('FrmProduto', 'Alíquota', '60', '', '', 'x', '', 'AL.cod_aliquota_ecf', 16),
('FrmProduto', 'Localização', '150', '', '', 'x', '', 'PL.nome_localizacao', 17),
('FrmProduto', 'Tipo', '100', '', '', 'x', '', 'TP.nome_tipo', 18),
('FrmProduto', 'Natureza Receita', '80', '', '', 'x', '', 'p.cod_natureza_receita', 19),
('FrmProduto', 'Estoque', '100', 'N2', '', 'x', '', 'E.quantidade - E.quantidade_reservada AS quantidade', 20),
('FrmProduto', 'Estoque Mínimo', '100', 'N2', '', 'x', '', 'p.estoque_minimo', 21),
('FrmProduto', 'Estoque Ideal', '100', 'N2', '', 'x', '', 'p.estoque_ideal', 22),
('FrmProduto', 'Data Compra', '100', 'DT', '', 'x', '', 'pc.data_compra', 23),
('FrmProduto', 'Custo Fornecedor', '100', 'N2', '', 'x', '', 'pc.custo_fornecedor2', 24),
('FrmProduto', 'Custo Líquido', '100', 'N2', '', 'x', '', 'pc.custo_liquido', 25),
('FrmProduto', 'Custo Final', '100', 'N2', '', 'x', '', 'pc.custo_final', 26),
('FrmProduto', 'Preço Venda', '100', 'N2', '', 'x', '', 'pc.preco_venda', 27),
('FrmProduto', 'Kit', '40', '', '', 'x', '', 'p.produto_kit', 28),
('FrmProduto', 'Fornecedor', '250', '', '', 'x', '', 'PE.nome_pessoa', 29);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmProdutoLocalizacao', 'Id', '80', '', '', 'x', '', 'produto_localizacao_id', 1),
('FrmProdutoLocalizacao', 'Nome Localização', '300', '', '', 'x', '', 'nome_localizacao', 2);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmPromocao', 'Id', '80', '', '', 'x', '', 'promocao_id', 1),
('FrmPromocao', 'Nome', '250', '', '', 'x', '', 'nome_promocao', 2),
('FrmPromocao', 'Data Inicial', '100', 'DT', '', 'x', '', 'data_inicial', 3),
('FrmPromocao', 'Data Final', '100', 'DT', '', 'x', '', 'data_final', 4),
('FrmPromocao', 'Dom', '40', '', '', 'x', '', 'domingo', 5),
('FrmPromocao', 'Seg', '40', '', '', 'x', '', 'segunda', 6),
('FrmPromocao', 'Ter', '40', '', '', 'x', '', 'terca', 7),
('FrmPromocao', 'Qua', '40', '', '', 'x', '', 'quarta', 8),
('FrmPromocao', 'Qui', '40', '', '', 'x', '', 'quinta', 9),
('FrmPromocao', 'Sex', '40', '', '', 'x', '', 'sexta', 10),
('FrmPromocao', 'Sáb', '40', '', '', 'x', '', 'sabado', 11);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmSecao', 'Id', '80', '', '', 'x', '', 'secao_id', 1),
('FrmSecao', 'Seção', '250', '', '', 'x', '', 'nome_secao', 2);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmSubstancia', 'Id', '80', '', '', 'x', '', 'substancia_id', 1),
('FrmSubstancia', 'Nome', '400', '', '', 'x', '', 'nome_substancia', 2);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmTabelaPreco', 'Id', '80', '', '', 'x', '', 'tabela_preco_id', 1),
('FrmTabelaPreco', 'Nome', '250', '', '', 'x', '', 'nome', 2),
('FrmTabelaPreco', 'Percentual', '100', 'N2', '', 'x', '', 'percentual', 3);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmTipoIpi', 'Id', '80', '', '', 'x', '', 'T.tipo_ipi_id', 1),
('FrmTipoIpi', 'Descrição', '250', '', '', 'x', '', 'T.nome_tipo_ipi', 2),
('FrmTipoIpi', 'CST Entrada', '250', '', '', 'x', '', 'E.nome_ipi', 3),
('FrmTipoIpi', 'CST Saída', '250', '', '', 'x', '', 'S.nome_ipi', 4),
('FrmTipoIpi', 'Enquadramento Inicial', '100', '', '', 'x', '', 'T.cod_enquadramento_ipi_inicial', 5),
('FrmTipoIpi', 'Enquadramento Final', '100', '', '', 'x', '', 'T.cod_enquadramento_ipi_final', 6);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmTipoProdutoSped', 'Código', '80', '', '', 'x', '', 'cod_tipo_produto_sped', 1),
('FrmTipoProdutoSped', 'Nome', '400', '', '', 'x', '', 'nome_tipo_produto_sped', 2);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmTipoVenda', 'Id', '80', '', '', 'x', '', 'tipo_venda_id', 1),
('FrmTipoVenda', 'Descriçaõ', '400', '', '', 'x', '', 'nome_tipo_venda', 2);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmTransferencia', 'Id', '80', '', '', 'x', '', 'a.transferencia_id', 1),
('FrmTransferencia', 'Data', '100', 'DT', '', 'x', '', 'a.data_transferencia', 2),
('FrmTransferencia', 'Empresa Origem', '250', '', '', 'x', '', 'e1.nome_empresa AS nome_empresa_origem', 3),
('FrmTransferencia', 'Empresa Destino', '250', '', '', 'x', '', 'e2.nome_empresa AS nome_empresa_destino', 4),
('FrmTransferencia', 'Local Origem', '150', '', '', 'x', '', 'la.nome AS nome_local_origem', 5),
('FrmTransferencia', 'Local Destino', '150', '', '', 'x', '', 'lb.nome AS nome_local_destino', 6);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmTrocaProdutoFornecedor', 'Id', '80', '', '', 'x', '', 'tf.troca_produto_fornecedor_id', 1),
('FrmTrocaProdutoFornecedor', 'Código Fornecedor', '80', '', '', 'x', '', 'tf.fornecedor_id', 2),
('FrmTrocaProdutoFornecedor', 'Fornecedor', '250', '', '', 'x', '', 'f.nome_pessoa', 3),
('FrmTrocaProdutoFornecedor', 'Lançamento', '100', 'DT', '', 'x', '', 'tf.data_lancamento', 4),
('FrmTrocaProdutoFornecedor', 'Baixa', '100', 'DT', '', 'x', '', 'tf.data_baixa', 5),
('FrmTrocaProdutoFornecedor', 'Id. Produto', '80', '', '', 'x', '', 'tf.produto_id', 6),
('FrmTrocaProdutoFornecedor', 'Produto', '250', '', '', 'x', '', 'p.nome_produto', 7),
('FrmTrocaProdutoFornecedor', 'Quantidade', '100', 'N2', '', 'x', '', 'tf.quantidade', 8),
('FrmTrocaProdutoFornecedor', 'Preço Custo', '100', 'N2', '', 'x', '', 'tf.preco_custo', 9),
('FrmTrocaProdutoFornecedor', 'Observação', '250', '', '', 'x', '', 'tf.observacao ,', 10);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmUnidade', 'Id', '80', '', '', 'x', '', 'unidade_medida_id', 1),
('FrmUnidade', 'Nome', '250', '', '', 'x', '', 'nome_unidade_medida', 2),
('FrmUnidade', 'Fator Entrada', '100', 'N2', '', 'x', '', 'fator_conversao_entrada', 3),
('FrmUnidade', 'Fator Saída', '100', 'N2', '', 'x', '', 'fator_conversao_saida', 4),
('FrmUnidade', 'Sigla Saída', '80', '', '', 'x', '', 'sigla_saida', 5),
('FrmUnidade', 'Sigla Entrada', '80', '', '', 'x', '', 'sigla_entrada', 6),
('FrmUnidade', 'Operador', '60', '', '', 'x', '', 'operador', 7);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmOrcamento', 'Id', '80', '', '', 'x', '', 'O.orcamento_id', 1),
('FrmOrcamento', 'Cliente', '250', '', '', 'x', '', 'P.NOME_PESSOA', 2),
('FrmOrcamento', 'Emissão', '100', 'DT', '', 'x', '', 'O.data_emissao', 3),
('FrmOrcamento', 'Subtotal', '100', 'N2', '', 'x', '', 'O.subtotal', 4),
('FrmOrcamento', 'Acréscimos', '100', 'N2', '', 'x', '', 'O.acrescimos', 5),
('FrmOrcamento', 'Descontos', '100', 'N2', '', 'x', '', 'O.descontos', 6),
('FrmOrcamento', 'Total', '100', 'N2', '', 'x', '', 'O.total_orcamento', 8);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmOrdemServico', 'Id', '80', '', '', 'x', '', 'O.ordem_servico_id', 1),
('FrmOrdemServico', 'Emissão', '100', 'DT', '', 'x', '', 'O.data_emissao', 2),
('FrmOrdemServico', 'Abertura', '100', 'DT', '', 'x', '', 'O.data_abertura', 3),
('FrmOrdemServico', 'Fechamento', '100', 'DT', '', 'x', '', 'O.data_fechamento', 4),
('FrmOrdemServico', 'Cliente', '250', '', '', 'x', '', 'O.nome_cliente', 5),
('FrmOrdemServico', 'Modelo', '100', '', '', 'x', '', 'O.modelo', 6),
('FrmOrdemServico', 'Placa', '80', '', '', 'x', '', 'O.placa', 7),
('FrmOrdemServico', 'Nº Série', '100', '', '', 'x', '', 'O.numero_serie', 8),
('FrmOrdemServico', 'Subtotal', '100', 'N2', '', 'x', '', 'O.subtotal', 9),
('FrmOrdemServico', 'Descontos', '100', 'N2', '', 'x', '', 'O.descontos', 10),
('FrmOrdemServico', 'Total', '100', 'N2', '', 'x', '', 'O.total', 11),
('FrmOrdemServico', 'Status', '60', '', '', 'x', '', 'O.status_ordem_servico', 12),
('FrmOrdemServico', 'Técnico', '250', '', '', 'x', '', 'P.nome_pessoa', 13),
('FrmOrdemServico', 'Defeito Reclamado', '250', '', '', 'x', '', 'O.defeito_reclamado', 14),
('FrmOrdemServico', 'Pré-Venda', '80', '', '', 'x', '', 'O.pre_venda_id', 15);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmPreVenda', 'Id', '80', '', '', 'x', '', 'O.pre_venda_id', 1),
('FrmPreVenda', 'Código', '100', '', '', 'x', '', 'O.codigo_pre_venda', 2),
('FrmPreVenda', 'Emissão', '100', 'DT', '', 'x', '', 'O.data_emissao', 3),
('FrmPreVenda', 'Cliente', '250', '', '', 'x', '', 'O.nome_cliente', 4),
('FrmPreVenda', 'Subtotal', '100', 'N2', '', 'x', '', 'O.subtotal', 5),
('FrmPreVenda', 'Acréscimos', '100', 'N2', '', 'x', '', 'O.acrescimos', 6),
('FrmPreVenda', 'Descontos', '100', 'N2', '', 'x', '', 'O.descontos', 7),
('FrmPreVenda', 'Total', '100', 'N2', '', 'x', '', 'O.total_pre_venda', 8),
('FrmPreVenda', 'Status', '30', '', '', 'x', '', 'O.status_pre_venda', 9),
('FrmPreVenda', 'Vendedor', '100', '', '', 'x', '', 'P.nome_pessoa', 10),
('FrmPreVenda', 'Romaneio', '80', '', '', 'x', '', 'O.romaneio_id', 11),
('FrmPreVenda', 'Id. NF', '80', '', '', 'x', '', 'O.nf_saida_id', 12),
('FrmPreVenda', 'Venda Externa', '60', '', '', 'x', '', 'O.venda_externa', 13);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmAgendaTelefonica', 'Id', '80', '', '', 'x', '', 'agenda_telefonica_id', 1),
('FrmAgendaTelefonica', 'Nome', '250', '', '', 'x', '', 'nome_agenda_telefonica', 2),
('FrmAgendaTelefonica', 'Telefone Comercial', '110', '', '', 'x', '', 'telefone_comercial', 3),
('FrmAgendaTelefonica', 'Telefone Residencial', '110', '', '', 'x', '', 'telefone_residencial', 4),
('FrmAgendaTelefonica', 'Celular', '110', '', '', 'x', '', 'telefone_celular', 5),
('FrmAgendaTelefonica', 'WhatsApp', '110', '', '', 'x', '', 'whatsapp', 6),
('FrmAgendaTelefonica', 'E-mail', '250', '', '', 'x', '', 'email', 7);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmCliente', 'Id', '80', '', '', 'x', '', 'P.pessoa_id', 1),
('FrmCliente', 'Nome', '250', '', '', 'x', '', 'P.nome_pessoa', 2),
('FrmCliente', 'Razão Social', '250', '', '', 'x', '', 'P.razao_social', 3),
('FrmCliente', 'Bairro', '150', '', '', 'x', '', 'PE.bairro', 4),
('FrmCliente', 'CEP', '80', '', '', 'x', '', 'PE.cep', 5),
('FrmCliente', 'Cidade', '150', '', '', 'x', '', 'C.nome_cidade', 6),
('FrmCliente', 'UF', '40', '', '', 'x', '', 'C.estado', 7),
('FrmCliente', 'Telefone', '100', '', '', 'x', '', 'PC.telefone_comercial', 8),
('FrmCliente', 'CPF/CNPJ', '120', '', '', 'x', '', 'PD.cpfcnpj', 9),
('FrmCliente', 'IE', '100', '', '', 'x', '', 'PD.ie', 10),
('FrmCliente', 'Vendedor', '150', '', '', 'x', '', 'VE.nome_pessoa', 11),
('FrmCliente', 'Rota', '100', '', '', 'x', '', 'R.nome_rota', 12);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmCor', 'Id', '80', '', '', 'x', '', 'cor_id', 1),
('FrmCor', 'Nome', '250', '', '', 'x', '', 'nome_cor', 2),
('FrmCor', 'Referência', '100', '', '', 'x', '', 'ref_cor', 3);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmDepartamento', 'Id', '80', '', '', 'x', '', 'departamento_id', 1),
('FrmDepartamento', 'Departamento', '400', '', '', 'x', '', 'nome_departamento', 2);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmEmitente', 'Id', '80', '', '', 'x', '', 'P.pessoa_id', 1),
('FrmEmitente', 'Nome', '250', '', '', 'x', '', 'P.nome_pessoa', 2),
('FrmEmitente', 'Telefone', '100', '', '', 'x', '', 'PC.telefone_comercial', 3),
('FrmEmitente', 'CPF/CNPJ', '120', '', '', 'x', '', 'PD.cpfcnpj', 4),
('FrmEmitente', 'Razão Social', '250', '', '', 'x', '', 'P.razao_social', 5),
('FrmEmitente', 'Logradouro', '250', '', '', 'x', '', 'PE.logradouro', 6),
('FrmEmitente', 'Número', '60', '', '', 'x', '', 'PE.numero', 7),
('FrmEmitente', 'Complemento', '100', '', '', 'x', '', 'PE.complemento', 8),
('FrmEmitente', 'Bairro', '150', '', '', 'x', '', 'PE.bairro', 9),
('FrmEmitente', 'CEP', '80', '', '', 'x', '', 'PE.cep', 10),
('FrmEmitente', 'Cidade', '150', '', '', 'x', '', 'C.nome_cidade', 11),
('FrmEmitente', 'Cód. IBGE', '80', '', '', 'x', '', 'pe.codibge', 12);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmEmpresa', 'Id', '80', '', '', 'x', '', 'empresa_id', 1),
('FrmEmpresa', 'Nome Empresa', '250', '', '', 'x', '', 'nome_empresa', 2),
('FrmEmpresa', 'Razão Social', '250', '', '', 'x', '', 'razao_social', 3),
('FrmEmpresa', 'CNPJ', '120', '', '', 'x', '', 'cnpj', 4),
('FrmEmpresa', 'Logradouro', '250', '', '', 'x', '', 'logradouro', 5),
('FrmEmpresa', 'Número', '60', '', '', 'x', '', 'numero', 6),
('FrmEmpresa', 'Complemento', '100', '', '', 'x', '', 'complemento', 7),
('FrmEmpresa', 'Referência', '100', '', '', 'x', '', 'referencia', 8),
('FrmEmpresa', 'Bairro', '150', '', '', 'x', '', 'bairro', 9),
('FrmEmpresa', 'CEP', '80', '', '', 'x', '', 'cep', 10),
('FrmEmpresa', 'Cód. IBGE', '80', '', '', 'x', '', 'codibge', 11),
('FrmEmpresa', 'E-mail', '150', '', '', 'x', '', 'email', 12),
('FrmEmpresa', 'Telefone', '100', '', '', 'x', '', 'telefone', 13),
('FrmEmpresa', 'IE', '100', '', '', 'x', '', 'ie', 14),
('FrmEmpresa', 'IM', '100', '', '', 'x', '', 'im', 15),
('FrmEmpresa', 'CNAE', '80', '', '', 'x', '', 'cnae', 16);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmFormaPagamento', 'Id', '80', '', '', 'x', '', 'forma_pagamento_id', 1),
('FrmFormaPagamento', 'Descrição', '400', '', '', 'x', '', 'nome_forma_pagamento', 2);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmGado', 'Id', '80', '', '', 'x', '', 'gado_id', 1),
('FrmGado', 'Nome', '400', '', '', 'x', '', 'nome_gado', 2);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmGrupoUsuario', 'Id', '80', '', '', 'x', '', 'grupo_usuario_id', 1),
('FrmGrupoUsuario', 'Descrição', '400', '', '', 'x', '', 'nome_grupo_usuario', 2);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmLocalPagamento', 'Id', '80', '', '', 'x', '', 'local_pagamento_id', 1),
('FrmLocalPagamento', 'Nome', '400', '', '', 'x', '', 'nome_local_pagamento', 2);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmLogin', 'Id', '80', '', '', 'x', '', 'L.login_id', 1),
('FrmLogin', 'Funcionário', '250', '', '', 'x', '', 'P.nome_pessoa', 2),
('FrmLogin', 'Login', '150', '', '', 'x', '', 'L.nome_login', 3),
('FrmLogin', 'Grupo Retaguarda', '100', '', '', 'x', '', 'L.grupo_usuario_retaguarda_id AS erp', 4),
('FrmLogin', 'Grupo NFC-e', '100', '', '', 'x', '', 'L.grupo_usuario_nfce_id AS nfec', 5),
('FrmLogin', 'Supervisor', '70', '', '', 'x', '', 'L.supervisor', 6),
('FrmLogin', 'Operador', '70', '', '', 'x', '', 'L.operador', 7),
('FrmLogin', 'Administrador', '80', '', '', 'x', '', 'L.administrador', 8);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmMarca', 'Id', '80', '', '', 'x', '', 'marca_id', 1),
('FrmMarca', 'Marca', '400', '', '', 'x', '', 'nome_marca', 2);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmMedico', 'Id', '80', '', '', 'x', '', 'medico_id', 1),
('FrmMedico', 'Nome', '250', '', '', 'x', '', 'nome_medico', 2),
('FrmMedico', 'Registro', '120', '', '', 'x', '', 'registro', 3);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmMotorista', 'Id', '80', '', '', 'x', '', 'motorista_id', 1),
('FrmMotorista', 'Nome', '250', '', '', 'x', '', 'nome_motorista', 2),
('FrmMotorista', 'CPF', '120', '', '', 'x', '', 'cpf', 3),
('FrmMotorista', 'Telefone', '100', '', '', 'x', '', 'telefone', 4);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmReimprimeFechamentoTurno', 'Id. Caixa Turno', '100', '', '', 'x', '', 'C.caixa_turnos_id', 1),
('FrmReimprimeFechamentoTurno', 'Data Movimento', '100', 'DT', '', 'x', '', 'CA.data_movimento', 2),
('FrmReimprimeFechamentoTurno', 'Turno', '60', '', '', 'x', '', 'C.turno', 3),
('FrmReimprimeFechamentoTurno', 'Operador', '250', '', '', 'x', '', 'L.nome_pessoa', 4),
('FrmReimprimeFechamentoTurno', 'Data Fechamento', '100', 'DT', '', 'x', '', 'CA.data_fechamento', 5),
('FrmReimprimeFechamentoTurno', 'Terminal', '150', '', '', 'x', '', 'CA.terminal_id', 7),
('FrmReimprimeFechamentoTurno', 'Conf.', '40', '', '', 'x', '', 'C.conferido', 8),
('FrmReimprimeFechamentoTurno', 'Total Caixa', '100', 'N2', '', 'x', '', 'C.total_caixa', 9),
('FrmReimprimeFechamentoTurno', 'Total Conferido', '100', 'N2', '', 'x', '', 'C.total_conferido', 10),
('FrmReimprimeFechamentoTurno', 'Diferença', '100', 'N2', '', 'x', '', 'C.total_conferido - C.total_caixa AS diferenca', 11);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmRota', 'Id', '80', '', '', 'x', '', 'R.rota_id', 1),
('FrmRota', 'Rota', '400', '', '', 'x', '', 'R.nome_rota', 2);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmTerminal', 'TerminalId', '80', '', '', 'x', '', 'a.terminal_id', 1),
('FrmTerminal', 'Nome', '250', '', '', 'x', '', 'a.nome_terminal', 2),
('FrmTerminal', 'Tipo', '100', '', '', 'x', '', 'TipoTermiNaL = CASE tipo_terminal  WHEN 0 THEN ''PDV'' WHEN 1 THEN ''NFEC'' WHEN 2 THEN ''PRE-VENDA''  END', 3),
('FrmTerminal', 'Caminho Local DB', '250', '', '', 'x', '', 'a.caminho_db_local', 4),
('FrmTerminal', 'Série', '60', '', '', 'x', '', 'b.serie_nfec AS serie', 5),
('FrmTerminal', 'Nome Computador', '150', '', '', 'x', '', 'a.nome_estacao', 6);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmTipoDocumentoFiscal', 'Id', '80', '', '', 'x', '', 'tipo_documento_fiscal_id', 1),
('FrmTipoDocumentoFiscal', 'Código', '80', '', '', 'x', '', 'cod_tipo_documento_fiscal', 2),
('FrmTipoDocumentoFiscal', 'Tipo de Documento', '400', '', '', 'x', '', 'nome_tipo_documento_fiscal', 3);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmVeiculo', 'Id', '80', '', '', 'x', '', 'veiculo_id', 1),
('FrmVeiculo', 'Nome', '250', '', '', 'x', '', 'nome_veiculo', 2),
('FrmVeiculo', 'Placa', '80', '', '', 'x', '', 'placa', 3),
('FrmVeiculo', 'Renavam', '120', '', '', 'x', '', 'renavam', 4),
('FrmVeiculo', 'Tara', '80', 'N2', '', 'x', '', 'tara', 5);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmBanco', 'Id', '80', '', '', 'x', '', 'banco_id', 1),
('FrmBanco', 'Banco', '250', '', '', 'x', '', 'nome_banco', 2),
('FrmBanco', 'Código', '80', '', '', 'x', '', 'codbanco', 3);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmBandeiraCartao', 'Id', '80', '', '', 'x', '', 'bandeira_cartao_id', 1),
('FrmBandeiraCartao', 'Banco', '250', '', '', 'x', '', 'nome_bandeira', 2),
('FrmBandeiraCartao', 'Percentual', '100', 'N2', '', 'x', '', 'percentual', 3);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmChequesEmitidos', 'Id', '80', '', '', 'x', '', 'CP.conta_pagar_receber_id', 1),
('FrmChequesEmitidos', 'Nº Cheque', '100', '', '', 'x', '', 'CP.numero_documento', 2),
('FrmChequesEmitidos', 'Nome', '250', '', '', 'x', '', 'P.nome_pessoa', 3),
('FrmChequesEmitidos', 'Valor Documento', '100', 'N2', '', 'x', '', 'CP.valor_documento', 4),
('FrmChequesEmitidos', 'Valor', '100', 'N2', '', 'x', '', 'CP.valor', 5),
('FrmChequesEmitidos', 'Vencimento', '100', 'DT', '', 'x', '', 'CP.data_vencimento', 6),
('FrmChequesEmitidos', 'Emissão', '100', 'DT', '', 'x', '', 'CP.data_emissao', 7),
('FrmChequesEmitidos', 'Conta', '100', '', '', 'x', '', 'B.numero_conta', 8),
('FrmChequesEmitidos', 'Banco', '150', '', '', 'x', '', 'BA.nome_banco', 9),
('FrmChequesEmitidos', 'Agência', '80', '', '', 'x', '', 'B.agencia', 10),
('FrmChequesEmitidos', 'Pagamento', '100', 'DT', '', 'x', '', 'CP.data_pagamento', 11),
('FrmChequesEmitidos', 'Observação', '250', '', '', 'x', '', 'CP.observacao', 12),
('FrmChequesEmitidos', 'Tipo Documento', '120', '', '', 'x', '', 'TD.nome_tipo_documento', 13),
('FrmChequesEmitidos', 'Valor Pago', '100', 'N2', '', 'x', '', 'CP.valor_pago', 14);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmChequesRecebidos', 'Id', '80', '', '', 'x', '', 'CP.conta_pagar_receber_id', 1),
('FrmChequesRecebidos', 'Nº Cheque', '100', '', '', 'x', '', 'CP.numero_documento', 2),
('FrmChequesRecebidos', 'Nome', '250', '', '', 'x', '', 'P.nome_pessoa', 3),
('FrmChequesRecebidos', 'Emitente', '250', '', '', 'x', '', 'E.nome_pessoa', 4),
('FrmChequesRecebidos', 'Valor Documento', '100', 'N2', '', 'x', '', 'CP.valor_documento', 5),
('FrmChequesRecebidos', 'Valor', '100', 'N2', '', 'x', '', 'CP.valor', 6),
('FrmChequesRecebidos', 'Vencimento', '100', 'DT', '', 'x', '', 'CP.data_vencimento', 7),
('FrmChequesRecebidos', 'Agência', '80', '', '', 'x', '', 'CP.agencia', 8),
('FrmChequesRecebidos', 'Conta', '100', '', '', 'x', '', 'CP.conta_emitente', 9),
('FrmChequesRecebidos', 'Emissão', '100', 'DT', '', 'x', '', 'CP.data_emissao', 10),
('FrmChequesRecebidos', 'Pagamento', '100', 'DT', '', 'x', '', 'CP.data_pagamento', 11),
('FrmChequesRecebidos', 'Alínea', '60', '', '', 'x', '', 'CP.alinea', 12),
('FrmChequesRecebidos', 'Banco', '150', '', '', 'x', '', 'ba.nome_banco', 13);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmCondicaoPagamento', 'Id', '80', '', '', 'x', '', 'condicao_pagamento_id', 1),
('FrmCondicaoPagamento', 'Descrição', '400', '', '', 'x', '', 'nome_condicao_pagamento', 2);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmContaBancaria', 'Id', '80', '', '', 'x', '', 'C.conta_bancaria_id', 1),
('FrmContaBancaria', 'Nº Conta', '100', '', '', 'x', '', 'C.numero_conta', 2),
('FrmContaBancaria', 'Agência', '80', '', '', 'x', '', 'C.agencia', 3),
('FrmContaBancaria', 'Id. Banco', '80', '', '', 'x', '', 'C.banco_id', 4),
('FrmContaBancaria', 'Banco', '150', '', '', 'x', '', 'B.nome_banco', 5),
('FrmContaBancaria', 'Id. Plano Conta', '80', '', '', 'x', '', 'C.plano_conta_id', 6),
('FrmContaBancaria', 'Plano de Conta', '250', '', '', 'x', '', 'P.descricao_conta', 7),
('FrmContaBancaria', 'Cód. Conta', '100', '', '', 'x', '', 'P.cod_conta', 8);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmContasPagar', 'Id', '80', '', '', 'x', '', 'CP.conta_pagar_receber_id', 1),
('FrmContasPagar', 'Nome', '250', '', '', 'x', '', 'P.nome_pessoa', 2),
('FrmContasPagar', 'Nº Documento', '100', '', '', 'x', '', 'CP.numero_documento', 3),
('FrmContasPagar', 'Valor Documento', '100', 'N2', '', 'x', '', 'CP.valor_documento', 4),
('FrmContasPagar', 'Valor', '100', 'N2', '', 'x', '', 'CP.valor', 5),
('FrmContasPagar', 'Vencimento', '100', 'DT', '', 'x', '', 'CP.data_vencimento', 6),
('FrmContasPagar', 'Pagamento', '100', 'DT', '', 'x', '', 'CP.data_pagamento', 7),
('FrmContasPagar', 'Juros', '100', 'N2', '', 'x', '', 'CP.valor_juros', 8),
('FrmContasPagar', 'Desconto', '100', 'N2', '', 'x', '', 'CP.valor_desconto', 9),
('FrmContasPagar', 'Emissão', '100', 'DT', '', 'x', '', 'CP.data_emissao', 10),
('FrmContasPagar', 'Tipo Documento', '120', '', '', 'x', '', 'TD.nome_tipo_documento', 11),
('FrmContasPagar', 'Observação', '250', '', '', 'x', '', 'CP.observacao', 12),
('FrmContasPagar', 'Id. Departamento', '80', '', '', 'x', '', 'D.departamento_id', 13),
('FrmContasPagar', 'Departamento', '150', '', '', 'x', '', 'D.nome_departamento', 14);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmContasReceber', 'Id', '80', '', '', 'x', '', 'CP.conta_pagar_receber_id', 1),
('FrmContasReceber', 'Nome', '250', '', '', 'x', '', 'P.nome_pessoa', 2),
('FrmContasReceber', 'Nº Documento', '100', '', '', 'x', '', 'CP.numero_documento', 3),
('FrmContasReceber', 'Id. Cliente', '80', '', '', 'x', '', 'CP.pessoa_id', 4),
('FrmContasReceber', 'Valor Documento', '100', 'N2', '', 'x', '', 'CP.valor_documento', 5),
('FrmContasReceber', 'Valor', '100', 'N2', '', 'x', '', 'CP.valor', 6),
('FrmContasReceber', 'Vencimento', '100', 'DT', '', 'x', '', 'CP.data_vencimento', 7),
('FrmContasReceber', 'Atraso', '60', '', '', 'x', '', 'CASE WHEN CP.data_vencimento < CAST(GETDATE() AS DATE) THEN DATEDIFF(DAY, CP.data_vencimento, GETDATE()) ELSE 0 END AS atraso', 8),
('FrmContasReceber', 'Juros Atraso', '100', 'N2', '', 'x', '', 'ROUND(CP.valor * taxaJuros.ToString() / 100 / 30 * CASE WHEN CP.data_vencimento < CAST(GETDATE() AS DATE) THEN DATEDIFF(DAY, CP.data_vencimento, GETDATE()) ELSE 0 END, 2) AS juros', 9),
('FrmContasReceber', 'Valor Atual', '100', 'N2', '', 'x', '', 'CP.valor + ROUND(CP.valor * taxaJuros.ToString() / 100 / 30 * CASE WHEN CP.data_vencimento < CAST(GETDATE() AS DATE) THEN DATEDIFF(DAY, CP.data_vencimento, GETDATE()) ELSE 0 END, 2) AS valoratual', 10),
('FrmContasReceber', 'Valor Pago', '100', 'N2', '', 'x', '', 'CP.valor_pago', 11),
('FrmContasReceber', 'Pagamento', '100', 'DT', '', 'x', '', 'CP.data_pagamento', 12),
('FrmContasReceber', 'Juros', '100', 'N2', '', 'x', '', 'CP.valor_juros', 13),
('FrmContasReceber', 'Desconto', '100', 'N2', '', 'x', '', 'CP.valor_desconto', 14),
('FrmContasReceber', 'Emissão', '100', 'DT', '', 'x', '', 'CP.data_emissao', 15),
('FrmContasReceber', 'Tipo Documento', '120', '', '', 'x', '', 'TD.nome_tipo_documento', 16),
('FrmContasReceber', 'Centro Receita', '150', '', '', 'x', '', 'CR.nome_centro_receita', 17),
('FrmContasReceber', 'Observação', '250', '', '', 'x', '', 'CP.observacao', 18);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmConvenio', 'Id', '80', '', '', 'x', '', 'convenio_id', 1),
('FrmConvenio', 'Nome', '400', '', '', 'x', '', 'nome_convenio', 2);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmHistorico', 'Id', '80', '', '', 'x', '', 'historico_id', 1),
('FrmHistorico', 'historico', '400', '', '', 'x', '', 'nome_historico', 2);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmMovimentacaoContaCorrente', 'Id', '80', '', '', 'x', '', 'CM.conta_movimentacao_id', 1),
('FrmMovimentacaoContaCorrente', 'Conta', '100', '', '', 'x', '', 'CB.numero_conta', 2),
('FrmMovimentacaoContaCorrente', 'Lançamento', '100', 'DT', '', 'x', '', 'CM.data_lancamento', 3),
('FrmMovimentacaoContaCorrente', 'Observação', '250', '', '', 'x', '', 'CM.observacao', 4),
('FrmMovimentacaoContaCorrente', 'Débito', '100', 'N2', '', 'x', '', 'CM.valor_debito', 5),
('FrmMovimentacaoContaCorrente', 'Crédito', '100', 'N2', '', 'x', '', 'CM.valor_credito', 6);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmRegistroSpedVendaCartao', 'Id', '80', '', '', 'x', '', 'a.registro_1600_id', 1),
('FrmRegistroSpedVendaCartao', 'Data', '100', 'DT', '', 'x', '', 'a.data_movimento', 2),
('FrmRegistroSpedVendaCartao', 'Administradora', '250', '', '', 'x', '', 'b.nome_pessoa AS administradora', 3),
('FrmRegistroSpedVendaCartao', 'Valor Débito', '100', 'N2', '', 'x', '', 'a.valor_debito', 4),
('FrmRegistroSpedVendaCartao', 'Valor Crédito', '100', 'N2', '', 'x', '', 'a.valor_credito', 5);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmTipoDocumento', 'Id', '80', '', '', 'x', '', 'tipo_documento_id', 1),
('FrmTipoDocumento', 'Descrição', '400', '', '', 'x', '', 'nome_tipo_documento', 2);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmSNGPCinventario', 'Id', '80', '', '', 'x', '', 'a.sngpc_inventario_id', 1),
('FrmSNGPCinventario', 'Id. Produto', '80', '', '', 'x', '', 'a.produto_id', 2),
('FrmSNGPCinventario', 'Produto', '250', '', '', 'x', '', 'p.nome_produto', 3),
('FrmSNGPCinventario', 'Registro MS', '120', '', '', 'x', '', 'b.registro_ms', 4),
('FrmSNGPCinventario', 'Classe Terapêutica', '100', '', '', 'x', '', 'b.classe_terapeutica', 5),
('FrmSNGPCinventario', 'Lote', '100', '', '', 'x', '', 'a.lote', 6),
('FrmSNGPCinventario', 'Data Inventário', '100', 'DT', '', 'x', '', 'a.data_inventario', 7);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmSNGPCMovimento', 'Id', '80', '', '', 'x', '', 'a.sngpc_movimento_id', 1),
('FrmSNGPCMovimento', 'Data', '100', 'DT', '', 'x', '', 'a.data_movimento', 2),
('FrmSNGPCMovimento', 'Id. NF', '80', '', '', 'x', '', 'a.nf_saida_id', 3),
('FrmSNGPCMovimento', 'Pré-Venda', '80', '', '', 'x', '', 'a.pre_venda_id', 4),
('FrmSNGPCMovimento', 'Id. Produto', '80', '', '', 'x', '', 'a.produto_id', 5),
('FrmSNGPCMovimento', 'Produto', '250', '', '', 'x', '', 'b.nome_produto', 6),
('FrmSNGPCMovimento', 'Quantidade', '100', 'N2', '', 'x', '', 'a.quantidade', 7),
('FrmSNGPCMovimento', 'Paciente', '250', '', '', 'x', '', 'a.nome_paciente', 8);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmSNGPCRemessa', 'Id', '80', '', '', 'x', '', 'a.sngpc_remessa_id', 1),
('FrmSNGPCRemessa', 'Tipo', '60', '', '', 'x', '', 'a.tipo', 2),
('FrmSNGPCRemessa', 'Arquivo', '300', '', '', 'x', '', 'a.nome_arquivo', 3),
('FrmSNGPCRemessa', 'Data Inicial', '100', 'DT', '', 'x', '', 'a.data_inicial', 4),
('FrmSNGPCRemessa', 'Data Final', '100', 'DT', '', 'x', '', 'a.data_final', 5),
('FrmSNGPCRemessa', 'Data Entrega', '100', 'DT', '', 'x', '', 'a.data_entrega', 6);
INSERT INTO formata_grade (nome_form, NomeColuna, TamanhoColuna, FormatoColuna, InvisivelColuna, TravarColuna, AlinharColuna, nome_campo, ordem) VALUES
('FrmFarmaciaPopular', 'Id', '80', '', '', 'x', '', 'a.farmacia_popular_id', 1),
('FrmFarmaciaPopular', 'Data Prescrição', '100', 'DT', '', 'x', '', 'a.data_prescricao', 2),
('FrmFarmaciaPopular', 'CPF', '120', '', '', 'x', '', 'a.cpf', 3),
('FrmFarmaciaPopular', 'CRM', '100', '', '', 'x', '', 'a.crm', 4),
('FrmFarmaciaPopular', 'UF CRM', '60', '', '', 'x', '', 'a.uf_crm', 5),
('FrmFarmaciaPopular', 'Id. NF', '80', '', '', 'x', '', 'a.nf_saida_id', 6);
-- The screen catalogue (permissao_modelo: nome_form = caption, nome = form) the start-up migrations' permission seeds name,
-- and the first login's (ADMIN) rights on every back-office screen, as the migrations give login 1 for the screens they add.
INSERT INTO permissao_modelo (nome_form, modulo, nome) VALUES
('Alíquota Ecf', 'R', 'FrmAliquotaEcf'),
('Cest', 'R', 'FrmCest'),
('CFOP Devolução', 'R', 'FrmCfopDevolucao'),
('Atualizar Tabela PIS|COFINS', 'R', 'FrmAtualizarTabelasPisCofins'),
('CFOP', 'R', 'FrmCfop'),
('CST', 'R', 'FrmCst'),
('CST PIS|COFINS', 'R', 'FrmCstPisCofins'),
('Gênero SPED', 'R', 'FrmGeneroSped'),
('Gerenciador NFe', 'R', 'FrmGerenciadorNfe'),
('Grupo Tributação', 'R', 'FrmGrupoTributacao'),
('IBPT', 'R', 'FrmIbpt'),
('Local de Estoque', 'R', 'FrmLocalEstoque'),
('NCM', 'R', 'FrmNcm'),
('Promoção', 'R', 'FrmPromocao'),
('Seção', 'R', 'FrmSecao'),
('Substância', 'R', 'FrmSubstancia'),
('Tabela de Preço', 'R', 'FrmTabelaPreco'),
('Tipo PIS|COFINS', 'R', 'FrmTipoPisCofins'),
('Tipo Produto Sped', 'R', 'FrmTipoProdutoSped'),
('Troca Fornecedor', 'R', 'FrmTrocaProdutoFornecedor'),
('Entrega', 'R', 'FrmEntrega'),
('Fabricante', 'R', 'FrmFabricante'),
('CentroCusto', 'R', 'FrmCentroCusto'),
('Funcionário', 'R', 'FrmFuncionario'),
('Nf. Entrada', 'R', 'FrmNfEntrada'),
('Fornecedor', 'R', 'FrmFornecedor'),
('Produto', 'R', 'FrmProduto'),
('Login', 'R', 'FrmLogin'),
('Família Preço', 'R', 'FrmFamiliaPreco'),
('Configuração do Sistema', 'R', 'FrmConfiguracaoSistema'),
('Local de Pagamento', 'R', 'FrmLocalPagamento'),
('Importação de Tabelas', 'R', 'FrmImportacaoTabelas'),
('Validação CFOP', 'R', 'FrmCstValidacaoCfop'),
('Família Preço Produto', 'R', 'FrmFamiliaPrecoProduto'),
('Forma de Pagamento', 'R', 'FrmFormaPagamento'),
('Gerenciador NFCe', 'R', 'FrmGerenciadorNfec'),
('Natureza da Receita', 'R', 'FrmTipoPisCofinsNaturezareceita'),
('Tipo de Documento Fiscal', 'R', 'FrmTipoDocumentoFiscal'),
('Banco', 'R', 'Frmbanco'),
('Unidade', 'R', 'FrmUnidade'),
('Produto Localização', 'R', 'FrmProdutoLocalizacao'),
('Cor', 'R', 'FrmCor'),
('Cliente', 'R', 'FrmCliente'),
('Emitente', 'R', 'FrmEmitente'),
('Empresa', 'R', 'FrmEmpresa'),
('Transportadores', 'R', 'FrmTransportador'),
('Conta Bancária', 'R', 'FrmContaBancaria'),
('Plano de Contas', 'R', 'FrmPlanoConta'),
('Centro de Receita', 'R', 'FrmCentroReceita'),
('Condição de Pagamento', 'R', 'FrmCondicaoPagamento'),
('Bandeira Cartão', 'R', 'FrmBandeiraCartao'),
('Convênio', 'R', 'FrmConvenio'),
('Rota', 'R', 'FrmRota'),
('Ramo de Atividade', 'R', 'FrmRamoAtividade'),
('Departamento', 'R', 'FrmDepartamento'),
('Cargo', 'R', 'FrmCargo'),
('Terminal', 'R', 'FrmTerminal'),
('Pedido de Compra', 'R', 'FrmPedidoCompra'),
('Nota Fiscal de Saída', 'R', 'FrmNfSaida'),
('Fechamento de Turno', 'R', 'FrmReimprimeFechamentoTurno'),
('Contas a Pagar', 'R', 'FrmContasPagar'),
('Contas a Receber', 'R', 'FrmContasReceber'),
('Cheques Emitidos', 'R', 'FrmChequesEmitidos'),
('Cheques Recebidos', 'R', 'FrmChequesRecebidos'),
('Movimentação Conta Corrente', 'R', 'FrmMovimentacaoContaCorrente'),
('Pagamento', 'R', 'FrmPagamento'),
('Sub-Grupo', 'R', 'FrmSubGrupo'),
('Categoria', 'R', 'FrmCategoria'),
('Enquadramento IPI', 'R', 'FrmEnquadramentoIpi'),
('CST IPI', 'R', 'FrmCstIpi'),
('Tipo IPI', 'R', 'FrmTipoIpi'),
('Grupo Usuário', 'R', 'FrmGrupoUsuario'),
('Historico', 'R', 'FrmHistorico'),
('Configuração de Backup', 'R', 'FrmConfigBackup'),
('Tipo de Venda', 'R', 'FrmTipoVenda'),
('Vendedor', 'R', 'FrmVendedor'),
('Técnico', 'R', 'FrmTecnico'),
('Gerar Remessa/Retorno', 'R', 'FrmGeraRemessaRetorno'),
('Gerar SPED FISCAL', 'R', 'FrmSpedFiscal'),
('Promoção - Combo', 'R', 'FrmProdutoPromocaoCombo'),
('Monitor de Vendas', 'R', 'FrmMonitorVendas'),
('Gerar SPED PIS/COFINS', 'R', 'FrmSpedPisCofins'),
('Transações TEF', 'R', 'FrmTransacaoTef'),
('Carga de Produtos', 'R', 'FrmProdutoCarga'),
('Manifestação de Notas', 'R', 'FrmManifestacaoNota'),
('Validação (Sped PIS/COFINS)', 'R', 'FrmValidaRegistroM105'),
('Excluir Nota de Entrada - Fechada', 'R', 'excluir_nota_entrada_fechada'),
('Editar Nota de Entrada - Fechada', 'R', 'editar_nota_entrada_fechada'),
('Compras - Remarcação de Preços', 'R', 'FrmComprasRemarcacaoPreco'),
('Remarcação de Preços', 'R', 'remarcacao_preco'),
('Carga - Balança', 'R', 'FrmCargaBalanca'),
('Excluir Nota de Saída - Fechada', 'R', 'excluir_nota_saida_fechada'),
('Editar Nota de Saída - Fechada', 'R', 'editar_nota_saida_fechada'),
('Livro Apuraçoes (ICMS)', 'R', 'FrmLivroApuracaoIcms'),
('Sincronização FENRETEC - Consultoria', 'R', 'FrmSincronizacaoFENRETEC'),
('Livro Saída (ICMS)', 'R', 'FrmLivroSaidaIcms'),
('Livro Entrada (ICMS)', 'R', 'FrmLivroEntradaIcms'),
('Plano de Conta Contábil', 'R', 'FrmPlanoContaContabil'),
('Centro de Custo Contábil', 'R', 'FrmCentroCustoContabil'),
('Sintegra', 'R', 'FrmSintegra'),
('Inventário', 'R', 'FrmInventario'),
('Ajuste de Apuração - ICMS', 'R', 'FrmAjusteApuracao'),
('Lançamento Saldo Inicial de Crédito - ICMS', 'R', 'FrmLancamentoInicialSaldoCreditoIcms'),
('Auditoria', 'R', 'FrmAuditoriaPadrao'),
('Lançar', 'R', 'lancar_nota_manifestada'),
('Livro de Apuração PIS/COFINS', 'R', 'FrmApuracaoPisCofins'),
('Mesa', 'R', 'FrmMesa'),
('Setor', 'R', 'FrmSetor'),
('Impressora', 'R', 'FrmImpressora'),
('Acompanhamento', 'R', 'FrmAcompanhamento'),
('Guia', 'R', 'FrmGuia'),
('Entregador', 'R', 'FrmEntregador'),
('Conferência de Caixa', 'R', 'FrmCaixaFechamento'),
('Conciliação - Cartão', 'R', 'FrmConciliacaoVendaCartao'),
('Tipo de Documentos', 'R', 'FrmTipoDocumento'),
('Crédito PIS/COFINS', 'R', 'FrmCreditoPisCofins'),
('Importação Sped Pis/Cofins (Filial)', 'R', 'FrmImportaArquivoFilialSpedPisCofins'),
('Crédito Pressumido Estoque', 'R', 'FrmCreditoPressumidoEstoque'),
('Reprocessa Sped', 'R', 'FrmReprocessaSped'),
('Agendador de Tarefas', 'R', 'FrmAgendadorTarefa'),
('Zerar Estoque', 'R', 'FrmZeraEstoqueBalanco'),
('Recontagem de Estoque - Manual', 'R', 'FrmProdutoRecontagemEstoque'),
('Importar Vendas TXT', 'R', 'FrmImportarVendasTxt'),
('Reserva de Estoque - Orçamento', 'R', 'FrmReservaEstoqueOrcamento'),
('Produção', 'R', 'FrmProducao'),
('Romaneio', 'R', 'FrmRomaneio'),
('Carga Móbile', 'R', 'FrmCargaMobile'),
('Concentrador - Mobile', 'R', 'FrmConcentradorMobile'),
('Arquivar XML', 'R', 'FrmArquivarXML'),
('Conhecimento de Frete', 'R', 'FrmConhecimentoFrete'),
('Video Aulas - Treinamento', 'R', 'FrmVideoAula'),
('Cartão de Desconto', 'R', 'FrmPessoaCartao'),
('Cartão de Desconto - Produtos', 'R', 'FrmProdutoCartaoDesconto'),
('Excluir Conta Receber Gerada pelo Sistema', 'R', 'ExcluirContaReceberGeradaSistema'),
('Registro 1600 - Venda Cartão', 'R', 'FrmRegistroSpedVendaCartao'),
('NCMs não tributados', 'R', 'FrmNcmNaoTributado'),
('Conhecimento de Frete - Saída', 'R', 'FrmNfSaidaConhecimentoFrete'),
('Gerenciador CTe', 'R', 'FrmGerenciadorCte'),
('Alteração de Dados Financeiro', 'R', 'FrmAlterarDadosFinanceiro'),
('Medicos', 'R', 'FrmMedico'),
('InventarioSNGP', 'R', 'FrmInventarioSNGP'),
('MovimentoSNGPC', 'R', 'FrmMovimentoSNGPC'),
('SNGP Inventario', 'R', 'FrmSNGPCInventario'),
('SNGPC Movimento', 'R', 'FrmSNGPCMovimento'),
('SNGPC Remessa', 'R', 'FrmSNGPCRemessa'),
('Veículo', 'R', 'FrmVeiculo'),
('Motorista', 'R', 'FrmMotorista'),
('Manifesto Eletrônico de Documentos', 'R', 'FrmNfSaidaManifestoDocumento'),
('Gerenciador MDFe', 'R', 'FrmGerenciadorMdfe'),
('Gerenciador Boleto', 'R', 'FrmGerenciadorBoleto'),
('Editar Lançamento Financeiro', 'R', 'editar_lancamento_financeiro'),
('Grupo', 'R', 'FrmGrupo'),
('Farmácia Popular', 'R', 'FrmFarmaciaPopular'),
('Transferências Estoque', 'R', 'FrmTransferencia'),
('Tabela ANP', 'R', 'FrmANP'),
('Importação/Exportação de Produtos (TXT)', 'R', 'FrmImportacaoProdutos'),
('Marca', 'R', 'FrmMarca'),
('Agenda Telefônica', 'R', 'FrmAgendaTelefonica'),
('ScannTech', 'R', 'FrmBaixarTabelasScanTech'),
('Remover Juros', 'R', 'Remover Juros'),
('Cotação', 'R', 'FrmCotacao'),
('Natureza Operação', 'R', 'FrmNaturezaOperacao'),
('Devolução de Vendas', 'R', 'FrmDevolucao'),
('Controle de Perdas', 'R', 'FrmControlePerda'),
('Visualizar Dados ValviRiaBoard', 'R', 'Dados ValviRiaBoard'),
('ValviRiaBoard - Visualizar Dados', 'R', 'ValviRiaBoard'),
('Reajuste de Preços', 'R', 'FrmReajustePrecos'),
('Etiquetas', 'R', 'FrmEtiqueta'),
('Balanço', 'R', 'FrmBalanco'),
('Produtos', 'R', 'Produtos'),
('Gerencial', 'R', 'Gerencial'),
('Financeiro', 'R', 'Financeiro'),
('Clientes', 'R', 'Clientes'),
('Fornecedores', 'R', 'Fornecedores'),
('Funcionarios', 'R', 'Funcionarios'),
('Fabricantes', 'R', 'Fabricantes'),
('Transportadores', 'R', 'Transportadores'),
('Emitentes', 'R', 'Emitentes'),
('Romaneio', 'R', 'Romaneio'),
('Abertura de Turno', 'REST', ''),
('Abertura do Caixa', 'REST', ''),
('Abrir Gaveta', 'REST', ''),
('Caixa', 'REST', ''),
('Cancelamento de Item', 'REST', ''),
('Cancelamento de Venda', 'REST', ''),
('Cancelar Venda em Aberto', 'REST', ''),
('Configuracões', 'REST', ''),
('Contigência', 'REST', ''),
('Desconto Excedido', 'REST', ''),
('Desconto/Acréscimo', 'REST', ''),
('Devolução - PréVenda', 'REST', ''),
('Fechamento de Turno', 'REST', ''),
('Fechamento do Caixa', 'REST', ''),
('Inutilização', 'REST', ''),
('Mapa Resumo', 'REST', ''),
('Operações', 'REST', ''),
('Permitir Venda com Títulos em Atraso', 'REST', ''),
('Recebimento', 'REST', ''),
('Reimprimir|Email Danfe', 'REST', ''),
('Sangria|Suprimento', 'REST', ''),
('Vale Funcionário', 'REST', ''),
('Venda Cliente sem Limite', 'REST', ''),
('Venda sem Estoque', 'REST', ''),
('Arquivar Venda', 'REST', ''),
('Alterar Preço Venda', 'REST', ''),
('Balanço', 'REST', ''),
('Consultar Preço', 'REST', ''),
('Relatorio de Cancelamentos', 'REST', ''),
('Relatorio Notas Fiscais Emitidas', 'REST', ''),
('Remover Juros', 'REST', ''),
('Turnos Fechados', 'REST', ''),
('Excluir Conta', 'REST', ''),
('Excluir Item Conta', 'REST', ''),
('Fechar Conta', 'REST', ''),
('Lançar Comanda', 'REST', ''),
('Transferência', 'REST', ''),
('Pesquisar Contas', 'REST', ''),
('Relatorios', 'REST', ''),
('Montar Pizza', 'REST', ''),
('Gerenciador Impressão', 'REST', ''),
('Imprimir Conta', 'REST', ''),
('VALE CREDITO', 'REST', ''),
('EnviarNotasContabilidade', 'R', 'FrmEnviarNotasContabilidade'),
('Vendas - Terminal', 'R', 'FrmVendasTerminal'),
('Abrir Gaveta', 'NFCe', ''),
('Fechamento de Turno - Operação', 'R', 'FrmFechamentoTurnoOperacao'),
('Vendas - Mapa Resumo', 'R', 'FrmMapaResumo'),
('Vendas - PIS/COFINS', 'R', 'FrmVendasPisCofins'),
('Compras - PIS/COFINS', 'R', 'FrmComprasPisCofins'),
('Vendas - Notas Fiscais de Entrada', 'R', 'FrmComprasNotasFiscais'),
('Fechamento Turno - Período', 'R', 'FrmFechamentoTurnoPeriodo'),
('Venda sem Estoque', 'NFCe', ''),
('Mapa Resumo', 'NFCe', ''),
('Curva ABC', 'R', 'FrmCurvaABC'),
('OFF Line', 'NFCe', ''),
('Extrato Conta Corrente', 'R', 'FrmContaMovimentoExtrato'),
('Cardápio', 'R', 'FrmCardapio'),
('Vendas - Cartão', 'R', 'FrmVendasCartao'),
('Comissão - Produto', 'R', 'FrmVendasComissaoPoduto'),
('Comissão - Vendedor', 'R', 'FrmComissaoVendedor'),
('Balanço', 'NFCe', ''),
('DRE', 'R', 'FrmDRE'),
('Fluxo de Caixa', 'R', 'FrmFluxoCaixa'),
('Pessoa', 'R', 'FrmPessoaRelatorio'),
('Desconto Excedido', 'NFCe', ''),
('Comissão Vendeor - Pedido', 'R', 'FrmComissaoVendedorPedido'),
('Pré-Venda', 'R', 'FrmRelatorioPreVenda');
-- the customer screen needs the customer's country (BACEN code)
INSERT INTO pais (pais_id, nome_pais) VALUES (1058, 'BRASIL');
-- the detail screens check the rights of their own name when they save (BLL SalvarRegistro with this.Name)
INSERT INTO menu_permissao (login_id, insere, atualiza, deleta, consulta, relatorio, auditoria, nome_form, nome) VALUES
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmANPDetalhe', 'FrmANPDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmAcompanhamentoDetalhe', 'FrmAcompanhamentoDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmAgendaTelefonicaDetalhe', 'FrmAgendaTelefonicaDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmAgendadorTarefaDetalhe', 'FrmAgendadorTarefaDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmAjusteApuracaoDetalhe', 'FrmAjusteApuracaoDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmAliquotaEcfDetalhe', 'FrmAliquotaEcfDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmBalancoDetalhe', 'FrmBalancoDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmBancoDetalhe', 'FrmBancoDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmBandeiraCartaoDetalhe', 'FrmBandeiraCartaoDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCadPadraoDetalhes', 'FrmCadPadraoDetalhes'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCaixaFechamentoDetalhe', 'FrmCaixaFechamentoDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCardapioDetalhe', 'FrmCardapioDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCargoDetalhe', 'FrmCargoDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCategoriaDetalhe', 'FrmCategoriaDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCentroCustoContabilDetalhe', 'FrmCentroCustoContabilDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCentroCustoDetalhe', 'FrmCentroCustoDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCentroReceitaDetalhe', 'FrmCentroReceitaDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCestDetalhe', 'FrmCestDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCfopDetalhe', 'FrmCfopDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCfopDevolucaoDetalhe', 'FrmCfopDevolucaoDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmChequesEmitidosDetalhe', 'FrmChequesEmitidosDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmChequesRecebidosDetalhe', 'FrmChequesRecebidosDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCondicaoPagamentoDetalhe', 'FrmCondicaoPagamentoDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmConhecimentoFreteDetalhe', 'FrmConhecimentoFreteDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmContaBancariaDetalhe', 'FrmContaBancariaDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmContasPagarDetalhe', 'FrmContasPagarDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmContasReceberDetalhe', 'FrmContasReceberDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmControlePerdaDetalhe', 'FrmControlePerdaDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmConvenioDetalhe', 'FrmConvenioDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCorDetalhe', 'FrmCorDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCreditoPisCofinsDetalhe', 'FrmCreditoPisCofinsDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCreditoPressumidoEstoqueDetalhe', 'FrmCreditoPressumidoEstoqueDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCstIpiDetalhe', 'FrmCstIpiDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCstPisCofinsDetalhe', 'FrmCstPisCofinsDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCstValidacaoCfopDetalhe', 'FrmCstValidacaoCfopDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmDepartamentoDetalhe', 'FrmDepartamentoDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmDevolucaoDetalhe', 'FrmDevolucaoDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmEmpresaDetalhe', 'FrmEmpresaDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmEnquadramentoIpiDetalhe', 'FrmEnquadramentoIpiDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmEntregaDetalhe', 'FrmEntregaDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmFamiliaPrecoDetalhe', 'FrmFamiliaPrecoDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmFamiliaPrecoProdutoDetalhe', 'FrmFamiliaPrecoProdutoDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmFormaPagamentoDetalhe', 'FrmFormaPagamentoDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmGadoDetalhe', 'FrmGadoDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmGeneroSpedDetalhe', 'FrmGeneroSpedDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmGrupoDetalhe', 'FrmGrupoDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmGrupoTributacaoDetalhe', 'FrmGrupoTributacaoDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmGrupoUsuarioDetalhe', 'FrmGrupoUsuarioDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmGuiaDetalhe', 'FrmGuiaDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmHistoricoDetalhe', 'FrmHistoricoDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmIbptDetalhe', 'FrmIbptDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmImpressoraDetalhe', 'FrmImpressoraDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmInventarioDetalhe', 'FrmInventarioDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmLocalEstoqueDetalhe', 'FrmLocalEstoqueDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmLocalPagamentoDetalhe', 'FrmLocalPagamentoDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmLoginDetalhe', 'FrmLoginDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmMarcaDetalhe', 'FrmMarcaDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmMedicoDetalhe', 'FrmMedicoDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmMesaDetalhe', 'FrmMesaDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmMotivoPerdaDetalhe', 'FrmMotivoPerdaDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmMotoristaDetalhe', 'FrmMotoristaDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmMovimentacaoContaCorrenteDetalhe', 'FrmMovimentacaoContaCorrenteDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmNaturezaOperacaoCfopDetalhe', 'FrmNaturezaOperacaoCfopDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmNaturezaOperacaoDetalhe', 'FrmNaturezaOperacaoDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmNcmDetalhe', 'FrmNcmDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmNfEntradaDetalhe', 'FrmNfEntradaDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmNfSaidaDetalhe', 'FrmNfSaidaDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmNfSaidaManifestoDocumentoDetalhe', 'FrmNfSaidaManifestoDocumentoDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmOrcamentoDetalhe', 'FrmOrcamentoDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmOrdemServicoDetalhe', 'FrmOrdemServicoDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmPagamentoDetalhe', 'FrmPagamentoDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmPedidoCompraDetalhe', 'FrmPedidoCompraDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmPesquisaPadraoDetalhe', 'FrmPesquisaPadraoDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmPessoaCartaoDetalhe', 'FrmPessoaCartaoDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmPessoaDetalhe', 'FrmPessoaDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmPlanoContaContabilDetalhe', 'FrmPlanoContaContabilDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmPlanoContaDetalhe', 'FrmPlanoContaDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmPreVendaDetalhe', 'FrmPreVendaDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmProducaoDetalhe', 'FrmProducaoDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmProdutoCartaoDescontoDetalhe', 'FrmProdutoCartaoDescontoDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmProdutoDetalhe', 'FrmProdutoDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmProdutoLocalizacaoDetalhe', 'FrmProdutoLocalizacaoDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmProdutoPromocaoComboDetalhe', 'FrmProdutoPromocaoComboDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmPromocaoDetalhe', 'FrmPromocaoDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmRamoAtividadeDetalhe', 'FrmRamoAtividadeDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmRegistroSpedVendaCartaoDetalhe', 'FrmRegistroSpedVendaCartaoDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmReimprimeFechamentoTurnoDetalhe', 'FrmReimprimeFechamentoTurnoDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmRomaneioDetalhe', 'FrmRomaneioDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmRotaDetalhe', 'FrmRotaDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmSNGPCInventarioDetalhe', 'FrmSNGPCInventarioDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmSNGPCMovimentoDetalhe', 'FrmSNGPCMovimentoDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmSecaoDetalhe', 'FrmSecaoDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmSetorDetalhe', 'FrmSetorDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmSubGrupoDetalhe', 'FrmSubGrupoDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmSubstanciaDetalhe', 'FrmSubstanciaDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmTabelaPrecoDetalhe', 'FrmTabelaPrecoDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmTerminalDetalhe', 'FrmTerminalDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmTipoDocumentoDetalhe', 'FrmTipoDocumentoDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmTipoDocumentoFiscalDetalhe', 'FrmTipoDocumentoFiscalDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmTipoIpiDetalhe', 'FrmTipoIpiDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmTipoPisCofinsDetalhe', 'FrmTipoPisCofinsDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmTipoPisCofinsNaturezareceitaDetalhe', 'FrmTipoPisCofinsNaturezareceitaDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmTipoProdutoSpedDetalhe', 'FrmTipoProdutoSpedDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmTipoVendaDetalhe', 'FrmTipoVendaDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmTransferenciaDetalhe', 'FrmTransferenciaDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmTrocaProdutoFornecedorDetalhe', 'FrmTrocaProdutoFornecedorDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmUnidadeDetalhe', 'FrmUnidadeDetalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmValidaRegistroM105Detalhe', 'FrmValidaRegistroM105Detalhe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmVeiculoDetalhe', 'FrmVeiculoDetalhe');
INSERT INTO menu_permissao (login_id, insere, atualiza, deleta, consulta, relatorio, auditoria, nome_form, nome) VALUES
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmAliquotaEcf', 'Alíquota Ecf'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'DashBoard', 'Dashboard'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCest', 'Cest'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCfopDevolucao', 'CFOP Devolução'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmAtualizarTabelasPisCofins', 'Atualizar Tabela PIS|COFINS'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCfop', 'CFOP'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCst', 'CST'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCstPisCofins', 'CST PIS|COFINS'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmGeneroSped', 'Gênero SPED'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmGerenciadorNfe', 'Gerenciador NFe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmGrupoTributacao', 'Grupo Tributação'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmIbpt', 'IBPT'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmLocalEstoque', 'Local de Estoque'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmNcm', 'NCM'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmPromocao', 'Promoção'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmSecao', 'Seção'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmSubstancia', 'Substância'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmTabelaPreco', 'Tabela de Preço'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmTipoPisCofins', 'Tipo PIS|COFINS'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmTipoProdutoSped', 'Tipo Produto Sped'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmTrocaProdutoFornecedor', 'Troca Fornecedor'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmEntrega', 'Entrega'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmFabricante', 'Fabricante'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCentroCusto', 'CentroCusto'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmFuncionario', 'Funcionário'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmNfEntrada', 'Nf. Entrada'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmFornecedor', 'Fornecedor'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmProduto', 'Produto'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmLogin', 'Login'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmFamiliaPreco', 'Família Preço'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmConfiguracaoSistema', 'Configuração do Sistema'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmLocalPagamento', 'Local de Pagamento'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmImportacaoTabelas', 'Importação de Tabelas'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCstValidacaoCfop', 'Validação CFOP'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmFamiliaPrecoProduto', 'Família Preço Produto'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmFormaPagamento', 'Forma de Pagamento'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmGerenciadorNfec', 'Gerenciador NFCe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmTipoPisCofinsNaturezareceita', 'Natureza da Receita'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmTipoDocumentoFiscal', 'Tipo de Documento Fiscal'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'Frmbanco', 'Banco'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmUnidade', 'Unidade'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmProdutoLocalizacao', 'Produto Localização'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCor', 'Cor'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCliente', 'Cliente'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmEmitente', 'Emitente'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmEmpresa', 'Empresa'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmTransportador', 'Transportadores'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmContaBancaria', 'Conta Bancária'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmPlanoConta', 'Plano de Contas'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCentroReceita', 'Centro de Receita'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCondicaoPagamento', 'Condição de Pagamento'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmBandeiraCartao', 'Bandeira Cartão'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmConvenio', 'Convênio'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmRota', 'Rota'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmRamoAtividade', 'Ramo de Atividade'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmDepartamento', 'Departamento'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCargo', 'Cargo'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmTerminal', 'Terminal'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmPedidoCompra', 'Pedido de Compra'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmNfSaida', 'Nota Fiscal de Saída'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmReimprimeFechamentoTurno', 'Fechamento de Turno'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmContasPagar', 'Contas a Pagar'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmContasReceber', 'Contas a Receber'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmChequesEmitidos', 'Cheques Emitidos'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmChequesRecebidos', 'Cheques Recebidos'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmMovimentacaoContaCorrente', 'Movimentação Conta Corrente'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmPagamento', 'Pagamento'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmSubGrupo', 'Sub-Grupo'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCategoria', 'Categoria'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmEnquadramentoIpi', 'Enquadramento IPI'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCstIpi', 'CST IPI'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmTipoIpi', 'Tipo IPI'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmGrupoUsuario', 'Grupo Usuário'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmHistorico', 'Historico'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmConfigBackup', 'Configuração de Backup'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmTipoVenda', 'Tipo de Venda'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmVendedor', 'Vendedor'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmTecnico', 'Técnico'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmGeraRemessaRetorno', 'Gerar Remessa/Retorno'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmSpedFiscal', 'Gerar SPED FISCAL'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmProdutoPromocaoCombo', 'Promoção - Combo'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmMonitorVendas', 'Monitor de Vendas'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmSpedPisCofins', 'Gerar SPED PIS/COFINS'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmTransacaoTef', 'Transações TEF'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmProdutoCarga', 'Carga de Produtos'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmManifestacaoNota', 'Manifestação de Notas'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmValidaRegistroM105', 'Validação (Sped PIS/COFINS)'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'excluir_nota_entrada_fechada', 'Excluir Nota de Entrada - Fechada'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'editar_nota_entrada_fechada', 'Editar Nota de Entrada - Fechada'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmComprasRemarcacaoPreco', 'Compras - Remarcação de Preços'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'remarcacao_preco', 'Remarcação de Preços'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCargaBalanca', 'Carga - Balança'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'excluir_nota_saida_fechada', 'Excluir Nota de Saída - Fechada'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'editar_nota_saida_fechada', 'Editar Nota de Saída - Fechada'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmLivroApuracaoIcms', 'Livro Apuraçoes (ICMS)'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmSincronizacaoFENRETEC', 'Sincronização FENRETEC - Consultoria'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmLivroSaidaIcms', 'Livro Saída (ICMS)'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmLivroEntradaIcms', 'Livro Entrada (ICMS)'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmPlanoContaContabil', 'Plano de Conta Contábil'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCentroCustoContabil', 'Centro de Custo Contábil'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmSintegra', 'Sintegra'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmInventario', 'Inventário'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmAjusteApuracao', 'Ajuste de Apuração - ICMS'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmLancamentoInicialSaldoCreditoIcms', 'Lançamento Saldo Inicial de Crédito - ICMS'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmAuditoriaPadrao', 'Auditoria'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'lancar_nota_manifestada', 'Lançar'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmApuracaoPisCofins', 'Livro de Apuração PIS/COFINS'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmMesa', 'Mesa'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmSetor', 'Setor'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmImpressora', 'Impressora'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmAcompanhamento', 'Acompanhamento'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmGuia', 'Guia'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmEntregador', 'Entregador'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCaixaFechamento', 'Conferência de Caixa'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmConciliacaoVendaCartao', 'Conciliação - Cartão'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmTipoDocumento', 'Tipo de Documentos'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCreditoPisCofins', 'Crédito PIS/COFINS'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmImportaArquivoFilialSpedPisCofins', 'Importação Sped Pis/Cofins (Filial)'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCreditoPressumidoEstoque', 'Crédito Pressumido Estoque'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmReprocessaSped', 'Reprocessa Sped'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmAgendadorTarefa', 'Agendador de Tarefas'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmZeraEstoqueBalanco', 'Zerar Estoque'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmProdutoRecontagemEstoque', 'Recontagem de Estoque - Manual'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmImportarVendasTxt', 'Importar Vendas TXT'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmReservaEstoqueOrcamento', 'Reserva de Estoque - Orçamento'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmProducao', 'Produção'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmRomaneio', 'Romaneio'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCargaMobile', 'Carga Móbile'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmConcentradorMobile', 'Concentrador - Mobile'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmArquivarXML', 'Arquivar XML'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmConhecimentoFrete', 'Conhecimento de Frete'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmVideoAula', 'Video Aulas - Treinamento'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmPessoaCartao', 'Cartão de Desconto'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmProdutoCartaoDesconto', 'Cartão de Desconto - Produtos'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'ExcluirContaReceberGeradaSistema', 'Excluir Conta Receber Gerada pelo Sistema'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmRegistroSpedVendaCartao', 'Registro 1600 - Venda Cartão'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmNcmNaoTributado', 'NCMs não tributados'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmNfSaidaConhecimentoFrete', 'Conhecimento de Frete - Saída'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmGerenciadorCte', 'Gerenciador CTe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmAlterarDadosFinanceiro', 'Alteração de Dados Financeiro'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmMedico', 'Medicos'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmInventarioSNGP', 'InventarioSNGP'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmMovimentoSNGPC', 'MovimentoSNGPC'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmSNGPCInventario', 'SNGP Inventario'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmSNGPCMovimento', 'SNGPC Movimento'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmSNGPCRemessa', 'SNGPC Remessa'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmVeiculo', 'Veículo'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmMotorista', 'Motorista'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmNfSaidaManifestoDocumento', 'Manifesto Eletrônico de Documentos'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmGerenciadorMdfe', 'Gerenciador MDFe'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmGerenciadorBoleto', 'Gerenciador Boleto'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'editar_lancamento_financeiro', 'Editar Lançamento Financeiro'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmGrupo', 'Grupo'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmFarmaciaPopular', 'Farmácia Popular'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmTransferencia', 'Transferências Estoque'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmANP', 'Tabela ANP'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmImportacaoProdutos', 'Importação/Exportação de Produtos (TXT)'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmMarca', 'Marca'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmAgendaTelefonica', 'Agenda Telefônica'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmBaixarTabelasScanTech', 'ScannTech'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'Remover Juros', 'Remover Juros'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCotacao', 'Cotação'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmNaturezaOperacao', 'Natureza Operação'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmDevolucao', 'Devolução de Vendas'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmControlePerda', 'Controle de Perdas'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'Dados ValviRiaBoard', 'Visualizar Dados ValviRiaBoard'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'ValviRiaBoard', 'ValviRiaBoard - Visualizar Dados'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmReajustePrecos', 'Reajuste de Preços'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmEtiqueta', 'Etiquetas'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmBalanco', 'Balanço'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'Produtos', 'Produtos'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'Gerencial', 'Gerencial'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'Financeiro', 'Financeiro'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'Clientes', 'Clientes'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'Fornecedores', 'Fornecedores'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'Funcionarios', 'Funcionarios'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'Fabricantes', 'Fabricantes'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'Transportadores', 'Transportadores'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'Emitentes', 'Emitentes'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'Romaneio', 'Romaneio'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmEnviarNotasContabilidade', 'EnviarNotasContabilidade'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmVendasTerminal', 'Vendas - Terminal'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmFechamentoTurnoOperacao', 'Fechamento de Turno - Operação'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmMapaResumo', 'Vendas - Mapa Resumo'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmVendasPisCofins', 'Vendas - PIS/COFINS'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmComprasPisCofins', 'Compras - PIS/COFINS'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmComprasNotasFiscais', 'Vendas - Notas Fiscais de Entrada'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmFechamentoTurnoPeriodo', 'Fechamento Turno - Período'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCurvaABC', 'Curva ABC'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmContaMovimentoExtrato', 'Extrato Conta Corrente'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCardapio', 'Cardápio'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmVendasCartao', 'Vendas - Cartão'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmVendasComissaoPoduto', 'Comissão - Produto'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmComissaoVendedor', 'Comissão - Vendedor'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmDRE', 'DRE'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmFluxoCaixa', 'Fluxo de Caixa'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmPessoaRelatorio', 'Pessoa'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmComissaoVendedorPedido', 'Comissão Vendeor - Pedido'),
(1, 'S', 'S', 'S', 'S', 'S', 'S', 'FrmRelatorioPreVenda', 'Pré-Venda');
-- The account-movement histories the code writes by id: 1 for cheque deposits and compensations, 2 for bill payments and receipts, sales, purchases and till closings.
SET IDENTITY_INSERT historico ON;
INSERT INTO historico (historico_id, nome_historico) VALUES (1, 'DEPÓSITO/COMPENSAÇÃO DE CHEQUES'), (2, 'PAGAMENTOS E RECEBIMENTOS');
SET IDENTITY_INSERT historico OFF;
-- Person 0, "no one": sales without a customer and bills without a cheque issuer point at it (emitente_id 0), and the person lists leave it out (pessoa_id <> 0).
SET IDENTITY_INSERT pessoa ON;
INSERT INTO pessoa (pessoa_id, nome_pessoa, razao_social, tipo_funcionario, tipo_cliente, tipo_fornecedor, tipo_fabricante, tipo_transportador, tipo_emitente, tipo_vendedor, tipo_tecnico, tipo_entregador, inativo, empresa_id)
VALUES (0, 'CONSUMIDOR FINAL', 'CONSUMIDOR FINAL', 'N', 'N', 'N', 'N', 'N', 'N', 'N', 'N', 'N', 'N', 1);
SET IDENTITY_INSERT pessoa OFF;
-- Its address, in the first-start city: the till's NFC-e cancel and reprint lists join each sale's person to its address and city, so counter sales (person 0) need one.
INSERT INTO pessoa_endereco (pessoa_id, cep, codibge) VALUES (0, '01001000', '3550308');
-- The default discount of a pre-sale or quote item (percent): the PDV's item line reads it; Parâmetros do Sistema only updates the row, and no start-up migration inserts it.
INSERT INTO config (parametro, valorparametro, empresa_id) VALUES ('desconto_padrao_pre_venda_orcamento', '0', 1);
-- The mail server, user, port and password (Parâmetros do Sistema, e-mail box): the screen only updates existing rows, no start-up migration inserts them, and ConfiguracoesSistema reads them into ServidorEmail, UsuarioEmail, PortaEmail, SenhaEmail.
INSERT INTO config (parametro, valorparametro, empresa_id) VALUES ('servidoremail', '', 1), ('usuarioemail', '', 1), ('portaemail', '', 1), ('senhaemail', '', 1);
-- The restaurant's service fee (percent) and the comandas concentrator's polling time (ms): the bill closing and the concentrator read them; Parâmetros do Sistema only updates taxa_servico, and no start-up migration inserts either.
INSERT INTO config (parametro, valorparametro, empresa_id) VALUES ('taxa_servico', '0', 1), ('tempoconsultaconcentradorcomandas', '15000', 1);
-- The partners' settings the scheduler, the Scantech integrator and Carga Rápida read (Parâmetros do Sistema shows the Scantech, MercaFacil, MixFiscal and app-customer ones and only updates existing rows; no start-up migration inserts them): empty means the partner is off, since the scheduler tests each against "" and a missing row leaves null, which passes.
INSERT INTO config (parametro, valorparametro, empresa_id) VALUES ('scantech_login', '', 1), ('scantech_senha', '', 1), ('scantech_timeout', '30', 1), ('scantech_intervalo_tempo', '5', 1), ('scantech_url_1', '', 1), ('scantech_url_2', '', 1), ('scantech_url_3', '', 1), ('scantech_url_4', '', 1), ('scantech_codigo_empresa', '', 1), ('scantech_codigo_local', '', 1), ('cadastro_cliente_app', 'N', 1), ('token_mercafacil', '', 1), ('secret_key_mercafacil', '', 1), ('url_mercafacil_ecomerce', '', 1), ('token_integracao_pdv_mercafacil', '', 1), ('url_mercafacil_pdv', '', 1), ('mercafacil_tempo_envio_carga', '30', 1), ('token_mix_fiscal', '', 1), ('url_base_mix_fiscal', '', 1), ('modulo_imendes', 'N', 1), ('client_id_mercadapp', '', 1), ('user_name_mercadapp', '', 1), ('password_mercadapp', '', 1), ('dia_carga_semanal_mercadapp', '', 1), ('hora_carga_semanal_mercadapp', '', 1), ('ultima_carga_semanal_mercadapp', '01/01/2000 00:00:00', 1);
-- Company 1's first stock location and the four stock-location settings pointing at it (Parametros do Sistema loads them with Convert.ToInt32 and only updates existing rows; no start-up migration inserts them): the product screen, the purchase invoice's items and the pre-sale/quote read IdLocalEstoque* from them.
SET IDENTITY_INSERT local_estoque ON;
INSERT INTO local_estoque (local_estoque_id, nome, empresa_id) VALUES (1, 'LOJA', 1);
SET IDENTITY_INSERT local_estoque OFF;
INSERT INTO config (parametro, valorparametro, empresa_id) VALUES ('localestoqueentrada', '1', 1), ('localestoquesaida', '1', 1), ('localestoqueprevenda', '1', 1), ('localestoqueorcamento', '1', 1);
-- The NFC-e till's limits (Parâmetros do Sistema, NFCe tab, only updates existing rows; no start-up migration inserts them): a missing row reads as 0, which refuses every item (sale above the maximum) and demands a CPF on every sale, and an empty quantidade_maxima_item means no per-item limit.
INSERT INTO config (parametro, valorparametro, empresa_id) VALUES ('quantidade_maxima_item', '', 1), ('valorvendasemcpf', '10000,00', 1), ('valormaximovendanfce', '200000,00', 1);
-- The CresceVendas loyalty club's settings (Parâmetros do Sistema only updates them; no start-up migration inserts them): the till asks for the buyer's CPF on each sale's first item when token_cresce_vendas is not empty, and a missing row reads as null, which is not empty.
INSERT INTO config (parametro, valorparametro, empresa_id) VALUES ('token_cresce_vendas', '', 1), ('email_cresce_vendas', '', 1), ('url_base_cresce_vendas', '', 1);
-- Whether the NFC-e goes out through the ACBr component (Parâmetros do Sistema's check box only updates the row; no start-up migration inserts it): with N the till's closing screen asks for the terminal's certificate first.
INSERT INTO config (parametro, valorparametro, empresa_id) VALUES ('envia_nfce_componente_acbr', 'N', 1);
-- SPED's item types (the "tipo do item" codes of the SPED Fiscal 0200 record): a new product starts on the first one (FrmProdutoDetalhe's Novo sets the combo's index 0), so the list may not be empty.
INSERT INTO tipo_produto_sped (cod_tipo_produto_sped, nome_tipo_produto_sped) VALUES ('00', 'MERCADORIA PARA REVENDA'), ('01', 'MATERIA-PRIMA'), ('02', 'EMBALAGEM'), ('03', 'PRODUTO EM PROCESSO'), ('04', 'PRODUTO ACABADO'), ('05', 'SUBPRODUTO'), ('06', 'PRODUTO INTERMEDIARIO'), ('07', 'MATERIAL DE USO E CONSUMO'), ('08', 'ATIVO IMOBILIZADO'), ('09', 'SERVICOS'), ('10', 'OUTROS INSUMOS'), ('99', 'OUTRAS');
-- Paying bills one by one (Parâmetros do Sistema, "Pagar Conta 1 a 1"): the screen only updates the row and no start-up migration inserts it, so without it a paid bill moved no bank account; 'S' as for receberconta1para1.
INSERT INTO config (parametro, valorparametro, empresa_id) VALUES ('pagarconta1para1', 'S', 1);
-- The sale operation, which the code names by its fixed id 13 (the pre-sale and quote screens preselect it, the sales reports and the DRE filter on it); no screen or migration can give a row that id.
SET IDENTITY_INSERT natureza_operacao ON;
INSERT INTO natureza_operacao (natureza_operacao_id, nome_natureza, tipo) VALUES (13, 'VENDA', 'S');
SET IDENTITY_INSERT natureza_operacao OFF;
-- The SPED Fiscal layout version (0000 COD_VER) and the ICMS revenue code of E116 (Parâmetros do Sistema, SPED Fiscal tab, only updates existing rows; no start-up migration inserts them): a missing row leaves both fields of the file empty.
INSERT INTO config (parametro, valorparametro, empresa_id) VALUES ('cod_ver_sped_fiscal', '', 1), ('codigo_receita_sped_fiscal', '', 1);
-- The company's tax regime (Parametros do Sistema: Simples Nacional 2, Lucro Presumido 0, Lucro Real 1; the screen only updates the row and no start-up migration inserts it): the NF-e's CRT and the item's CST or CSOSN follow it; empty until the user picks one.
INSERT INTO config (parametro, valorparametro, empresa_id) VALUES ('tipoempresa', '', 1);
-- The label models whose layouts the label screen (FrmEtiqueta) and its roll-printer settings (FrmEtiquetaConfig) know by name, by tipo_impressao (0 roll, 1 A4 sheet, 2 thermal); no screen or migration inserts them (the label designer adds only its own roll models).
INSERT INTO etiquetas_modelo (nome_etiquetas_modelo, tipo_impressao) VALUES ('1 Coluna (30x60mm) - EAN8 (Referência)', '0'), ('1 Coluna (33x22mm) - EAN13', '0'), ('1 Coluna (33x22mm) - EAN13(SEM PREÇO)', '0'), ('1 Coluna (40x40mm) - EAN13', '0'), ('1 Coluna (40x40mm) - EAN13(SEM PREÇO)', '0'), ('1 Coluna (50x25mm) - EAN13', '0'), ('1 Coluna (50x30mm) - EAN8', '0'), ('1 Coluna (50x50mm) - EAN13', '0'), ('2 Colunas (50x25mm) - EAN8', '0'), ('2 Colunas (50x30mm) - EAN13', '0'), ('2 Colunas (50x50mm) - EAN13', '0'), ('3 Colunas (33x21mm) - EAN13', '0'), ('3 Colunas (33x21mm) - EAN8', '0'), ('3 Colunas (33x21mm) - c/ Cod.Interno', '0'), ('3 Colunas (33x21mm) - c/ Referência', '0'), ('GONDLOLA 8X3cm', '0'), ('GONDLOLA 8X3cm c/ Barras', '0'), ('GONDLOLA 8X3cm - Atacado/Varejo', '0'), ('GONDLOLA 8X3cm - Preço Embalagem', '0'), ('GONDLOLA 8X3cm - Promoção', '0'), ('3 COLUNAS (25,4X66,7mm) - Carta', '1'), ('3 COLUNAS (22,4X66,7mm) - A4', '1'), ('5 COLUNAS (21,2X38,2mm) - A4', '1'), ('3 COLUNAS (25,4X66,7mm) - Carta (Desconto por Quantidade)', '1'), ('GÔNDOLA S/ BARRAS', '2'), ('GÔNDOLA C/ BARRAS', '2');
-- The ABC-curve band limits of the sales ABC report (Vendas - Curva ABC) (Parâmetros do Sistema only updates the rows and no start-up migration inserts them; without them the report reads an empty limit and stops): the screen's own default 0,00 until the user sets them.
INSERT INTO config (parametro, valorparametro, empresa_id) VALUES ('curva_abc_a', '0,00', 1), ('curva_abc_b', '0,00', 1), ('curva_abc_c', '0,00', 1);
