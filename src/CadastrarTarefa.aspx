<%@ Page Language="C#" MasterPageFile="~/Layout/Template.Master" AutoEventWireup="true" CodeBehind="CadastrarTarefa.aspx.cs" Inherits="Site.CadastrarTarefa" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Nova tarefa</h2>
    <p>Título: <asp:TextBox ID="txtTitulo" runat="server" /></p>
    <p>Descrição: <asp:TextBox ID="txtDescricao" runat="server" TextMode="MultiLine" /></p>
    <p>Data (dd/mm/aaaa): <asp:TextBox ID="txtData" runat="server" /><asp:HiddenField ID="dtTarefa" runat="server" />
        Hora (hh:mm): <asp:TextBox ID="txtHora" runat="server" /></p>
    <p>Prioridade:
            <asp:DropDownList ID="txtPrioridade" runat="server">
                <asp:ListItem Value="Alta">Alta</asp:ListItem>
                <asp:ListItem Value="Media">Média</asp:ListItem>
                <asp:ListItem Value="Baixa">Baixa</asp:ListItem>
            </asp:DropDownList>
    </p>
    <asp:Label ID="lblMensagem" runat="server" />
    <asp:LinkButton ID="btnNova" runat="server" Text="Cadastrar" OnClick="CadTarefa" />
    <a id="A1" runat="server" href="ListarTarefas.aspx">Voltar</a>
</asp:Content>
