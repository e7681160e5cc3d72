<%@ Page Language="C#" MasterPageFile="~/Layout/Template.Master" AutoEventWireup="true" CodeBehind="CadastrarContato.aspx.cs" Inherits="Site.CadastrarContato" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Novo contato</h2>
    <div id="Nome" runat="server">Nome: <asp:TextBox ID="txtNome" runat="server" /></div>
    <div id="Email" runat="server">E-mail: <asp:TextBox ID="txtEmail" runat="server" /></div>
    <div id="Telefone" runat="server">Telefone: <asp:TextBox ID="txtTelefone" runat="server" /></div>
    <div id="Categoria" runat="server">Categoria: <asp:DropDownList ID="txtCategoria" runat="server" /></div>
    <fieldset>
        <legend>Endereço</legend>
        <p>Logradouro: <asp:TextBox ID="txtLogradouro" runat="server" /> Complemento: <asp:TextBox ID="txtComplemento" runat="server" /></p>
        <p>CEP: <asp:TextBox ID="txtCep" runat="server" /> Cidade: <asp:TextBox ID="txtCidade" runat="server" /> Estado: <asp:TextBox ID="txtEstado" runat="server" /></p>
    </fieldset>
    <asp:Label ID="lblMensagem" runat="server" />
    <asp:LinkButton ID="btnCadastrar" runat="server" Text="Cadastrar" OnClick="Cadastrar" />
</asp:Content>
