/*
 * Three parts of a form share the form's controls and two fields. The first builds a 55-entry
 * column layout for the item grid in a fixed order and hands it to a shared formatter. The second
 * takes a numeric id, loads one freight-document record by it, and copies each of its values into
 * the matching text boxes. The third binds the bank-account combo box to a query result. Each
 * database method opens its own connection and releases it before returning, so neither relies on
 * a connection left open by the other.
 */
using DB;
using DAO;
using POJOS;
using BLL;
using MercaFacilv2._2;
using MERCAFACIL;
using System;
using System.Windows.Forms;
using System.IO.Ports;
using Mensagens;
using UTEIS;

namespace ESTOQUE
{
    public partial class FrmNfEntradaDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Rebuilds the whole item-grid layout each time it runs. One descriptor is added per
        /// column, in the order given by the numbered comments, so a descriptor's position in
        /// al_colunasNfEntradaItens equals the number in its comment. Inserting or removing a block
        /// in the middle shifts every later position by one. The finished list is then passed to
        /// UteisForms.formataGrade2 in a single call.
        /// </summary>
        private void formataNfEntradaItens() 
        {
            // Clearing first lets this method run more than once without stacking a second set of
            // 55 descriptors behind the first, which would double the list to 110 entries.
            al_colunasNfEntradaItens.Clear();

            //0-idProduto
            formataColunaDataGrid = new FormataColunaDataGrid();
            // NomeColuna is the header text, and TamanhoColuna holds the width as a string ("100"
            // here), not as a number.
            formataColunaDataGrid.NomeColuna = "Código";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            // The flag properties are strings that are either empty or set to a single letter.
            // Here InvisivelColuna is set, so this id column is marked hidden while still taking
            // position 0.
            formataColunaDataGrid.InvisivelColuna = "X";
            // TravarColuna is set to "x" in every one of the 55 blocks in this method, so no
            // column differs on this flag.
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //1-CodProd
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "CodProd.";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //2-EAN
            formataColunaDataGrid = new FormataColunaDataGrid();
            // The EAN column sets AlinharColuna to "x", as do most of the numeric columns below.
            // Text columns such as the description leave it empty.
            formataColunaDataGrid.NomeColuna = "EAN";
            formataColunaDataGrid.TamanhoColuna = "110";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //3-Referência
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Referência";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //4-Descrição
            formataColunaDataGrid = new FormataColunaDataGrid();
            // At "300", the description is the widest column in the layout. Most value columns use
            // "80".
            formataColunaDataGrid.NomeColuna = "Descrição";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //5-Quant.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Quant.";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //6-uC
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "uC";
            formataColunaDataGrid.TamanhoColuna = "35";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //7-Q/Emb
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Q/Emb";
            formataColunaDataGrid.TamanhoColuna = "50";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //8-Pr Custo
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Pr. Custo";
            formataColunaDataGrid.TamanhoColuna = "80";
            // "N2" is the standard .NET numeric format string with two decimals. Applied to 12.5
            // it yields 12.50, using the decimal and group separators of the current culture. Only
            // the money and tax columns below carry it.
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //9-Sub. Total
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Sub. Total";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //10-Valor Desconto
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Desconto";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //11-Total
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Total";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //12-CFOP
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "CFOP";
            formataColunaDataGrid.TamanhoColuna = "50";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //13-CST
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "CST";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //14-Local Estoque
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Local Estoque";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            // Positions 14, 15 and 16 are all marked hidden. They still occupy slots in the list,
            // so the visible CFOP and CST keep positions 12 and 13 and the freight value stays at
            // 17.
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //15-Quantidade Anterior
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Quantidade Anterior";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //16-Consolida Estoque
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Consolida Estoque";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //17-Valor Frete
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Frete";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //18-valor despesas
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Despesas";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //19-valor seguro
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Seguro";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //20-valor ipi
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor IPI";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //21-Base Icms
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Base Icms";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //22-Red.Base
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Red.Base";
            formataColunaDataGrid.TamanhoColuna = "80";
            // Unlike its neighbours, the base-reduction column has an empty FormatoColuna, so it
            // gets no "N2" two-decimal format.
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //23-Aliq Icms
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Aliq Icms";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //24-valor icms
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Icms";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //25-valor base st
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Base ST";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //26-Valor Icms St
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Icms St";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //27-Base COFINS
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Base Cofins";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //28-Valor COFINS
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Cofins";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //29-Base PIS
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Base Pis";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //30-Valor PIS
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Pis";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //31-Tipo PIS/COFINS
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Tipo PIS|COFINS";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //32-CST PIS/COFINS
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "CST PIS|COFINS";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //33-Natureza Receita
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nat. Receita";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //34-Remarcado
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Remarcado";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //35-Preço Custo Médio
            formataColunaDataGrid = new FormataColunaDataGrid();
            // The header text here is "Preço Custo", while the numbered comment above says average
            // cost. The column is marked hidden, unlike the visible "Pr. Custo" at position 8.
            formataColunaDataGrid.NomeColuna = "Preço Custo";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //36-Conferido
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Conferido";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //37-Despesa Fin
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Despesa Fin";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //38-Bonificacao
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Bonificacao";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //39-id_un_medida
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "IdUnMedida";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //40-Preço Antigo
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Preço Ant.";
            formataColunaDataGrid.TamanhoColuna = "100";
            // Old and suggested price use "N2" but leave AlinharColuna empty, unlike the other
            // "N2" columns, which set it to "x".
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //41-Preço Sugerido
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Preço Sug.";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //42-Quantidade Unitária
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Quantidade  Unitaria";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //43-Valor FCP
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor FCP";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "N2";
            // Both FCP value columns (43 and 44) carry the "N2" format but are marked hidden.
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //44-Valor FCP ST
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor FCP ST";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //45-ICMS DESONERACAO
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "ICMS Deson.";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //46-Frete aplica na Base NI
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Frete NI";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //47-Despesa aplica na Base NI
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Despesa NI";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //48-Seguro aplica na Base NI
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Seguro NI";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //49-ICMS ST aplica na Base NI
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "ICMS ST NI";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //50-Familia preco
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Familia Preco";
            formataColunaDataGrid.TamanhoColuna = "50";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //51-NCM
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "NCM";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //52-Custo Liquido
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Custo Liq";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //53-Custo Final
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Custo Final";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            //54-Replicar Custo Kit
            formataColunaDataGrid = new FormataColunaDataGrid();
            // Position 54 is the last entry. Counting from 0, the list ends with 55 descriptors.
            formataColunaDataGrid.NomeColuna = "Replicar Custo (Kit)";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            // Runs only after all 55 descriptors are in the list, so the grid receives the
            // complete layout in one call.
            UteisForms.formataGrade2(gridItensNota, al_colunasNfEntradaItens);
        }

        /// <summary>
        /// The guard checks the text of txtCodigo, but the lookup itself uses the IdNfEntrada
        /// argument. A caller must therefore fill txtCodigo with a numeric value for any loading to
        /// happen at all.
        /// </summary>
        private void carregaConecimento(int IdNfEntrada)
        {
            // An empty code box takes the else branch below. A non-empty one goes on to the
            // numeric check and the lookup.
            if (!string.IsNullOrEmpty(txtCodigo.Text))
            {
                // Non-numeric text ends the method silently, with no message, and leaves every
                // text box as it was.
                if (!UteisForms.IsNumeric(txtCodigo.Text))
                {
                    return;
                }

                // Any exception inside this block, from opening the connection through filling the
                // boxes, is caught below and shown to the user. It is not passed on to the caller.
                try
                {
                    var _conexao = new ConexaoSql();
                    // The using block disposes the connection even when the lookup throws, so the
                    // catch below never leaves it open.
                    using (var conexao = _conexao.Open())
                    {
                        var cfnDAO = new ConhecimentoFreteDAO(conexao);
                        ConhecimentoFrete cfn = null;
                        // Looks the record up by the id passed in. A null result means nothing is
                        // written, so the boxes keep whatever they showed before the call.
                        cfn = cfnDAO.LocalizarRegistro(IdNfEntrada);
                        if (cfn != null)
                        {
                            // Each date is written only when its printed form is not blank. This
                            // skips a value whose ToString comes out empty, for example an unset
                            // nullable value, and keeps the box's previous content in that case.
                            if (cfn.DataEntrada.ToString().Trim() != "")
                            {
                                txtEntradaConhecimento.Text = cfn.DataEntrada.ToString();
                            }

                            // Same blank-text test as above, applied separately, so an issue date
                            // can be shown even when the entry date is skipped, and the other way
                            // round.
                            if (cfn.DataEmissao.ToString().Trim() != "")
                            {
                                txtEmissaoConhecimento.Text = cfn.DataEmissao.ToString();
                            }

                            // Numeric fields are shown with plain ToString, which uses the current
                            // culture and applies no fixed decimal count.
                            txtCodTransportador.Text = cfn.IdTransportador.ToString();
                            txtSerieConhecimento.Text = cfn.Serie;
                            txtSubSerieConhecimento.Text = cfn.SubSerie;
                            txtNumNotaConhecimento.Text = cfn.NumeroNota.ToString();
                            txtModeloConhecimento.Text = cfn.Modelo;
                            // The money values here are not formatted to two decimals, unlike the
                            // grid's "N2" columns. A value of 12.5 shows as 12.5, or 12,5 in
                            // cultures with a comma separator.
                            txtTotalNotaConhecimento.Text = cfn.ValorNf.ToString();
                            txtIcmsConhecimento.Text = cfn.ValorIcms.ToString();
                            txtBaseIcmsConhecimento.Text = cfn.BaseIcms.ToString();
                            txtValorOutrasConhecimento.Text = cfn.ValorOutras.ToString();
                            txtChaveConhecimento.Text = cfn.ChaveNfe;
                            txtIsentasConhecimento.Text = cfn.ValorIsentas.ToString();
                            txtcfopConhecimento.Text = cfn.Cfop;
                        }
                        // Closes explicitly before the using block disposes the same connection,
                        // so the connection is released as soon as the boxes are filled.
                        _conexao.Close();
                    }
                }
                catch (Exception erro)
                {
                    // The message box shows only the exception text, prefixed with " Erro :: ".
                    // Nothing is written to the boxes after the point where the failure happened.
                    MessageBox.Show(" Erro :: " + erro.Message);
                }
            }

            else
            {
                // With an empty code, only the state, series and number boxes are cleared. The
                // freight-document boxes filled above keep their current values.
                txtEstado.Clear(); txtSerie.Clear(); txtNumNota.Clear();
            }

        }

        /// <summary>
        /// Empty handler: a change to the issue date runs no code.
        /// </summary>
        private void txtEmissao_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Empty handler: a change to the entry date runs no code.
        /// </summary>
        private void txtEntrada_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Empty handler: activating the form runs no code.
        /// </summary>
        private void FrmNfEntrataDetalhe_Activated(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Fills the bank-account combo box from the database. Unlike carregaConecimento there is
        /// no try/catch, so a failure while opening or querying goes to the caller. The using block
        /// still disposes the connection in that case.
        /// </summary>
        private void carregaContaBancarias()
        {
            ConexaoSql _conexao = new ConexaoSql();

            // The connection is opened here and handed to the DAO below. The DAO only runs the
            // query string given to it.
            using (var conexao = _conexao.Open())
            {
                var condPagDAO = new CondicaoPagamentoDAO(conexao);

                // DropDownList lets the user choose only from the listed accounts; free text
                // cannot be typed into the box.
                txtContaBancaria.DropDownStyle = ComboBoxStyle.DropDownList;
                // NOLOCK is a SQL Server table hint that reads without taking shared locks. The
                // list can therefore include rows from transactions that are not yet committed.
                // The query has no WHERE clause, so every account is listed.
                txtContaBancaria.DataSource = condPagDAO.getDataTable(" SELECT conta_bancaria_id, numero_conta  FROM conta_bancaria (NOLOCK)");
                // ValueMember makes SelectedValue return the account id, while DisplayMember shows
                // the account number. Both names must match the column names in the SELECT above,
                // or binding fails.
                txtContaBancaria.ValueMember = "conta_bancaria_id";
                txtContaBancaria.DisplayMember = "numero_conta";
                // Setting -1 after binding leaves no account selected, so the user must pick one
                // explicitly rather than getting the first row by default.
                txtContaBancaria.SelectedIndex = -1;
                // Update forces any pending repaint of the combo box to happen right away.
                txtContaBancaria.Update();

                // Closes before the using block disposes the same connection. The DataTable is
                // already bound at this point, so the combo box keeps its items after the
                // connection is gone.
                _conexao.Close();
            }
        }
    }
}
