<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CadastrarUsuario.aspx.cs" Inherits="Site.CadastrarUsuario" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>Agenda - Cadastro</title>
</head>
<body>
    <form id="form1" runat="server">
        <h1>Cadastro de usuário</h1>
        <p>Nome: <asp:TextBox ID="txtNome" runat="server" />
            <asp:RequiredFieldValidator ID="reqNome" runat="server" ControlToValidate="txtNome" ErrorMessage="Informe o nome" /></p>
        <p>E-mail: <asp:TextBox ID="txtEmail" runat="server" />
            <asp:RequiredFieldValidator ID="reqEmail" runat="server" ControlToValidate="txtEmail" ErrorMessage="Informe o e-mail" /></p>
        <p>Senha: <asp:TextBox ID="txtSenha" runat="server" TextMode="Password" />
            <asp:RequiredFieldValidator ID="reqSenha" runat="server" ControlToValidate="txtSenha" ErrorMessage="Informe a senha" /></p>
        <asp:Button ID="Button1" runat="server" Text="Cadastrar" OnClick="Cadastrar" />
        <asp:HyperLink ID="HyperLink1" runat="server" NavigateUrl="~/Default.aspx" Text="Entrar" />
        <asp:Label ID="lblMensagem" runat="server" />
    </form>
</body>
</html>
