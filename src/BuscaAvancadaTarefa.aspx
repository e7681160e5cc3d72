<%@ Page Language="C#" MasterPageFile="~/Layout/TemplateBusca.Master" AutoEventWireup="true" CodeBehind="BuscaAvancadaTarefa.aspx.cs" Inherits="Site.BuscaAvancadaTarefa" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2 id="titBusca" runat="server"><asp:Label ID="lblTitulo" runat="server" Text="Busca avançada de tarefas" /></h2>
    <div id="Nome" runat="server">Título: <asp:TextBox ID="txtTitulo" runat="server" /></div>
    <div id="Email" runat="server">Descrição: <asp:TextBox ID="txtDescricao" runat="server" /></div>
    <div id="DataIni" runat="server">De (dd/mm/aaaa): <asp:TextBox ID="txtDataIni" runat="server" /><asp:HiddenField ID="dtTarefa" runat="server" /></div>
    <div id="DataFim" runat="server">Até (dd/mm/aaaa): <asp:TextBox ID="txtDataFim" runat="server" /><asp:HiddenField ID="HiddenField1" runat="server" /></div>
    <div id="Categoria" runat="server">Prioridade:
            <asp:DropDownList ID="txtPrioridade" runat="server">
                <asp:ListItem Value="">Qualquer</asp:ListItem>
                <asp:ListItem Value="Alta">Alta</asp:ListItem>
                <asp:ListItem Value="Media">Média</asp:ListItem>
                <asp:ListItem Value="Baixa">Baixa</asp:ListItem>
            </asp:DropDownList>
    </div>
    <asp:Label ID="lblMensagem" runat="server" />
    <asp:LinkButton ID="btnCadastrar" runat="server" Text="Buscar" OnClick="Buscar" />
    <asp:LinkButton ID="btnRelatorio" runat="server" Text="Relatório" OnClick="Relatorio" />
    <asp:GridView ID="gridListaTarefa" runat="server" AutoGenerateColumns="false">
        <Columns>
            <asp:BoundField DataField="Titulo" HeaderText="Título" />
            <asp:BoundField DataField="Descricao" HeaderText="Descrição" />
            <asp:BoundField DataField="Data" HeaderText="Data" DataFormatString="{0:dd/MM/yyyy HH:mm}" />
            <asp:BoundField DataField="Prioridade" HeaderText="Prioridade" />
            <asp:HyperLinkField Text="Detalhes" DataNavigateUrlFields="IdTarefa" DataNavigateUrlFormatString="DetalhesTarefa.aspx?id={0}" />
            <asp:HyperLinkField Text="Excluir" DataNavigateUrlFields="IdTarefa" DataNavigateUrlFormatString="ExcluirTarefa.aspx?id={0}" />
        </Columns>
    </asp:GridView>
</asp:Content>
