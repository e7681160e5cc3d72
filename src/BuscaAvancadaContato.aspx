<%@ Page Language="C#" MasterPageFile="~/Layout/TemplateBusca.Master" AutoEventWireup="true" CodeBehind="BuscaAvancadaContato.aspx.cs" Inherits="Site.BuscaAvancadaContato" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2 id="titBusca" runat="server"><asp:Label ID="lblTitulo" runat="server" Text="Busca avançada de contatos" /></h2>
    <div id="Nome" runat="server">Nome: <asp:TextBox ID="txtNome" runat="server" /></div>
    <div id="Email" runat="server">E-mail: <asp:TextBox ID="txtEmail" runat="server" /></div>
    <div id="Telefone" runat="server">Telefone: <asp:TextBox ID="txtTelefone" runat="server" /></div>
    <div id="Categoria" runat="server">Categoria: <asp:DropDownList ID="txtCategoria" runat="server" /></div>
    <p>Cidade: <asp:TextBox ID="txtCidade" runat="server" /> Estado: <asp:TextBox ID="txtEstado" runat="server" /></p>
    <asp:Label ID="lblMensagem" runat="server" />
    <asp:LinkButton ID="btnCadastrar" runat="server" Text="Buscar" OnClick="Buscar" />
    <asp:LinkButton ID="btnRelatorio" runat="server" Text="Relatório" OnClick="Relatorio" />
    <asp:GridView ID="gridContatos" runat="server" AutoGenerateColumns="false">
        <Columns>
            <asp:BoundField DataField="Nome" HeaderText="Nome" />
            <asp:BoundField DataField="Email" HeaderText="E-mail" />
            <asp:BoundField DataField="Telefone" HeaderText="Telefone" />
            <asp:TemplateField HeaderText="Categoria"><ItemTemplate><%# Eval("Tipo.Tipo") %></ItemTemplate></asp:TemplateField>
            <asp:HyperLinkField Text="Detalhes" DataNavigateUrlFields="IdContato" DataNavigateUrlFormatString="DetalhesContato.aspx?id={0}" />
            <asp:HyperLinkField Text="Excluir" DataNavigateUrlFields="IdContato" DataNavigateUrlFormatString="ExcluirContato.aspx?id={0}" />
        </Columns>
    </asp:GridView>
</asp:Content>
