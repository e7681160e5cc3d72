<%@ Page Language="C#" MasterPageFile="~/Layout/TemplateBusca.Master" AutoEventWireup="true" CodeBehind="BuscaContato.aspx.cs" Inherits="Site.BuscaContato" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Contatos encontrados</h2>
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
