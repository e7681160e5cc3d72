<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="Site.Default" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>Agenda - Entrar</title>
</head>
<body>
    <form id="form1" runat="server">
        <h1>Agenda</h1>
        <p>E-mail: <asp:TextBox ID="txtEmail" runat="server" />
            <asp:RequiredFieldValidator ID="reqEmail" runat="server" ControlToValidate="txtEmail" ErrorMessage="Informe o e-mail" /></p>
        <p>Senha: <asp:TextBox ID="txtSenha" runat="server" TextMode="Password" />
            <asp:RequiredFieldValidator ID="reqSenha" runat="server" ControlToValidate="txtSenha" ErrorMessage="Informe a senha" /></p>
        <asp:Button ID="Button1" runat="server" Text="Entrar" OnClick="Logar" />
        <asp:HyperLink ID="HyperLink1" runat="server" NavigateUrl="~/CadastrarUsuario.aspx" Text="Cadastre-se" />
        <asp:Label ID="lblMensagem" runat="server" />
    </form>
</body>
</html>
