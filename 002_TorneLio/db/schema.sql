-- schema of database clientedb: the tables and columns that the sql in src/Entidades reads or writes.
-- loaded by db/setup.sh into a freshly created database, as user clienteuser.

-- settings: a single row, registro = 1 (Configs.cs)
create table public.codigos (
    registro integer primary key,
    boletos_remessa integer default 0,
    dias_insc integer default 0,
    celular_whats_enviar text,
    sms_texto_inscricoes_padrao text,
    sms_texto_inscricoes_person text,
    diretor_pres_nome text,
    diretor_pres_dados text,
    diretor_adm_nome text,
    diretor_adm_dados text,
    testemunha1_nome text,
    testemunha1_doc text,
    testemunha2_nome text,
    testemunha2_doc text,
    cartas_titulo text,
    cartas_rodape text
);

create table public.atualizacoes (
    id serial primary key,
    data_hora text,
    descricao text,
    data date,
    tipo integer
);

create table public.usuarios (
    registro serial primary key,
    nome text,
    nome_completo text,
    senha_cripto text,
    departamento text,
    email text,
    inativo integer,
    gerenciar_acessos integer,
    acesso_mutuarios integer,
    acesso_reabilitar_mutuarios integer,
    acesso_reabilitar_mutuarios2 integer,
    acesso_relatorio_mutuarios integer,
    acesso_contratos integer,
    acesso_relatorio_contratos integer,
    acesso_financiamentos integer,
    acesso_boletos integer,
    acesso_imoveis integer,
    acesso_empreend integer,
    acesso_retornocx integer,
    acesso_contabil integer,
    painel_mensagens integer,
    enviar_msg_inscricoes integer,
    enviar_msg_contratos integer,
    inscricao_prioridade integer
);

-- pessoas.id is given by the program (Pessoas.getId = max(id) + 1), so it is not serial
create table public.pessoas (
    id integer primary key,
    titular text,
    tipo integer,
    nome text,
    cpf text,
    rg text,
    rg_uf text,
    rg_emissor text,
    celular text,
    celular_ddd text,
    email text,
    data_nascimento date,
    procedencia_cidade text,
    procedencia_uf text,
    nacionalidade text,
    estado_civil text,
    casamento_data date,
    casamento_regime text,
    profissao text,
    escolaridade text,
    doenca text,
    deficiencia text,
    sexo text,
    trabalho_tipo text,
    trabalho_empregador text,
    trabalho_admissao date,
    trabalho_cargo text,
    trabalho_renda numeric,
    outra_renda_descricao text,
    outra_renda_valor numeric,
    endereco text,
    endereco_numero text,
    endereco_complemento text,
    endereco_cep text,
    endereco_cidade text,
    endereco_uf text,
    endereco_bairro text
);

create table public.mutuarios (
    cpf text,
    sexo text
);

create table public.faixa_salarial (
    id serial primary key,
    grupo integer,
    descricao text,
    valor numeric
);

create table public.inscricoes (
    id serial primary key,
    inscricao integer,
    data_inscricao date,
    situacao integer,
    id_titular1 integer,
    id_titular2 integer,
    desativada integer,
    tipo integer,
    sistema integer,
    ultima_atualizacao date,
    proxima_atualizacao text,
    forma_atendimento text,
    atendimento text,
    pessoas_total integer,
    renda_total numeric,
    renda_media numeric,
    faixa_salarial integer,
    prioridade integer,
    prioridade_motivo text,
    termo_posse integer,
    termo_posse_data date,
    termo_posse_observacao text,
    ocupacao integer,
    ocupacao_nome text,
    data_atendido date,
    data_aguardando date,
    data_cancelado date,
    moradia_tipo_construcao text,
    moradia_situacao text,
    moradia_valor_aluguel numeric,
    moradia_area_pma integer,
    moradia_area_pma_desde text,
    log1 text,
    endereco text,
    endereco_numero text,
    endereco_complemento text,
    endereco_cep text,
    endereco_cidade text,
    endereco_uf text,
    endereco_bairro text
);

create table public.pessoas_inscricoes (
    id serial primary key,
    inscricao integer,
    titular integer,
    id_pessoa integer
);

create table public.familiares (
    registro serial primary key,
    codigo integer,
    nome text,
    parentesco text,
    nascto date,
    deficiencia text,
    doenca text,
    salario numeric,
    categoria text
);

create table public.mutuarios_atualizacoes (
    registro serial primary key,
    inscricao integer,
    data date,
    hora text,
    funcionario text,
    maquina text,
    atualizacoes text,
    carta integer,
    id_empreendimento integer,
    site integer,
    novo integer
);

create table public.observacoes (
    registro serial primary key,
    data date,
    hora text,
    titulo text,
    descricao text,
    usuario text,
    maquina text,
    tipo integer,
    codigo integer
);

create table public.situacao_mutuarios (
    id serial primary key,
    data date,
    inscricoes integer,
    aguardando integer,
    atendido integer,
    cancelado integer,
    termo_posse integer,
    aguardandop numeric,
    atendidop numeric,
    canceladop numeric,
    termo_possep numeric
);

create table public.prioridades (
    id serial primary key,
    descricao text
);

create table public.empreendimentos (
    id serial primary key,
    data date,
    nome text,
    endereco text,
    descricao text,
    tipo_atendimento text,
    tipo_data_atendimento integer,
    grupos integer,
    pessoas integer,
    prioridades integer,
    prioridades_qtdade integer,
    prioridades_filtro integer,
    prioridades_descricao text,
    faixa1 integer,
    faixa2 integer,
    faixa3 integer,
    carta text,
    carta2 text,
    whats text,
    sms text,
    log text,
    titulo text,
    rodape text
);

create table public.empreend_pessoas (
    id serial primary key,
    id_empreend integer,
    empreend text,
    data date,
    nome text,
    cpf text,
    nome_conj text,
    cpf_conj text,
    observacao text,
    observacao2 text,
    data_sistema timestamp,
    anulado integer,
    inscricao integer,
    inscricao_conj integer,
    tinha_inscricao integer,
    ja_atendido integer
);

create table public.chamados (
    id serial primary key,
    id_empreend integer,
    id_mutuario integer,
    prioritario integer,
    reuniao_data date,
    reuniao_hora text,
    reuniao_compareceu integer,
    interesse integer,
    aprovado integer,
    aprovado_descricao text,
    atendido integer,
    atendido_descricao text,
    grupo integer,
    chamado_carta integer,
    chamado_data date,
    localizado integer,
    faixa_salarial text,
    posicao integer,
    carta1 integer,
    carta2 integer,
    inclusao_manual integer default 0
);

create table public.contratos (
    registro serial primary key,
    tipo integer,
    contrato integer,
    financia integer,
    financiamento integer,
    data date,
    matricula integer,
    nome text,
    cpf text,
    conjuge text,
    cpf_conj text,
    email text,
    fone text,
    fone2 text,
    tit1_ddd integer,
    cont1_nome text,
    cont1_cpf text,
    cont1_conjuge text,
    cont1_cpf_conjuge text,
    cont2_nome text,
    cont2_cpf text,
    cont2_conjuge text,
    cont2_cpf_conjuge text,
    escrit_nome text,
    escrit_cpf text,
    escrit_nome_conjuge text,
    escrit_cpf_conjuge text,
    quitado_nome text,
    quitado_cpf text,
    quitado_nome_conjuge text,
    quitado_cpf_conjuge text,
    valor_fina numeric,
    txmulta numeric,
    price integer,
    contrato_semjuros integer,
    repactuado integer,
    quitado integer,
    ent_escr integer,
    registro_cartorio integer,
    cancelado integer default 0,
    sit_parcelas integer,
    sit_parcpagas integer,
    sit_parcresta integer,
    sit_parcatrasa integer,
    sit_dias_atraso integer,
    sit_valorresta numeric,
    sit_valoratrasa numeric,
    sit_ultimopagto date,
    sit_vencto date,
    sit_valorparcela numeric,
    sit_valorinicial numeric,
    sit_valorjuros numeric,
    sit_valorjurospoupanca numeric,
    sit_valormulta numeric,
    sit_valorpago numeric,
    sit_valorfinancia numeric,
    sit_valoratrasadoinicial numeric
);

create table public.contratos_historicos (
    data date,
    contrato integer,
    data_contrato date,
    nome text,
    matricula integer,
    financiamento integer,
    total_pago numeric,
    parcelas_plano integer,
    parcelas_valor numeric,
    parcelas_pagas integer,
    parcelas_atrasadas integer,
    parcelas_restantes integer,
    valor_juros_poupanca numeric,
    valor_juros_mora numeric,
    valor_multa numeric,
    valor_atrasado numeric,
    saldo_devedor numeric,
    ultimo_pagto date,
    data_financiamento date,
    valor_financiamento numeric,
    valor_atrasado_juros numeric,
    parcelas_valor_atual numeric,
    entrada_financiamento numeric
);

create table public.situacao_contratos (
    id serial primary key,
    data date,
    contratos integer,
    quitados integer,
    escriturados integer,
    vigentes integer,
    vencidos integer,
    emdia integer,
    atrasados integer,
    emdiap numeric,
    atrasadosp numeric,
    parcatrasa integer,
    valoratrasado numeric,
    quitados_sem_escritura integer,
    valor_receber numeric,
    sem_matricula integer,
    registrados integer
);

create table public.financiamentos (
    financiam integer,
    data date,
    nparc integer,
    vparc numeric
);

create table public.parcelas (
    registro serial primary key,
    contrato integer,
    financia integer,
    parcela integer,
    parc_cont integer,
    carne integer,
    ativa integer,
    pago integer default 0,
    vencto date,
    data_pgto date,
    vl_parc numeric,
    vl_parc2 numeric,
    vl_multa numeric,
    vl_juros numeric,
    vl_jpoup numeric,
    vl_desconto numeric,
    vl_parc_recalculada numeric,
    vl_parc_diferenca numeric,
    valor numeric,
    valor_boleto numeric,
    valor_dia_pagto numeric,
    reajuste numeric,
    poupanca numeric,
    diferenca numeric,
    diferenca_acumulada numeric,
    pr_vjuros numeric
);

-- monthly savings rates (Juros.cs reads data with Convert.ToDateTime)
create table public.juros (
    data date default current_date,
    poupanca numeric
);

create table public.boletos (
    registro serial primary key,
    usuario text,
    data date,
    hora_emissao text,
    vencto date,
    pagto date,
    credito date,
    validade date,
    validade_dias integer,
    emissao_numero integer,
    pago integer,
    arqtxt text,
    nossonum text,
    nossonumero_original text,
    linha_digitavel text,
    codigo_barras text,
    cliente text,
    cpf text,
    contrato integer,
    financia integer,
    parcelas integer,
    parc1 integer,
    parc2 integer,
    boleto_unico integer,
    divida integer,
    observ text,
    instrucao text,
    documento text,
    endereco_rua text,
    endereco_numero text,
    endereco_complemento text,
    endereco_bairro text,
    endereco_cidade text,
    endereco_uf text,
    endereco_cep text,
    fone1 text,
    fone2 text,
    valorini numeric,
    multa numeric,
    mora numeric,
    poup numeric,
    valorbol numeric,
    multabco numeric,
    jurosbco numeric,
    valorbco numeric,
    descontobco numeric,
    desconto_cohab numeric,
    diferenca_boleto numeric,
    diferenca_parcela numeric,
    diferenca_multa numeric,
    diferenca_juros_mora numeric,
    diferenca_cobrar numeric,
    nao_cobrar_diferenca integer,
    cobrar_multa numeric,
    cobrar_juros_diario numeric,
    cobrar_multa_dias integer,
    multa_diaria_banco numeric,
    multa_diaria_programada numeric,
    desconto_diario_programado numeric,
    sms text,
    sms_enviado integer,
    whats_status text,
    whats_enviado integer,
    email text,
    email_endereco text,
    email_enviado integer,
    mensagem1 text,
    mensagem2 text
);

create table public.imovel (
    registro serial primary key,
    matricula integer,
    matricula_anterior integer,
    lote text,
    quadra text,
    loteamento text,
    endereco text,
    numero text,
    bairro text,
    cep text,
    metragem text,
    confrontacoes text,
    proprietario_anterior text,
    alteracoes text,
    contratado integer,
    escriturado integer,
    indicacao text,
    valor numeric,
    termo_posse integer,
    data_escriturado date,
    data_termop date,
    historico text,
    inscricao integer,
    tipo integer,
    data_atendido date,
    data_aguardando date,
    data_cancelado date,
    itbi_valor numeric,
    itbi_data date,
    itbi_funcionario text,
    itbi_historico text,
    desativado integer,
    situacao text,
    observacao text,
    compartilhado integer,
    cadastro_imob integer,
    data_cadastro date,
    latitude numeric,
    longitude numeric,
    log text
);

create table public.imovel_iptu (
    contrato integer,
    valor numeric,
    quitado integer default 0
);

create table public.documentos (
    id serial primary key,
    tipo integer,
    numero integer,
    data date,
    descricao text,
    url text,
    arquivo text,
    usuario text
);

create table public.sms_datas (
    id serial primary key,
    tipo integer,
    data timestamp,
    funcionario text,
    status text,
    qtdade integer,
    invalidos integer
);

create table public.sms_enviados (
    id serial primary key,
    id_sms_datas integer,
    tipo integer,
    data timestamp,
    telefone text,
    status text,
    mensagem text,
    contrato integer,
    inscricao integer,
    empreend integer
);

insert into codigos (registro) values (1);
