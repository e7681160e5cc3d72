<%@ Page Language="C#" MasterPageFile="~/Layout/Template.Master" AutoEventWireup="true" CodeBehind="DetalhesTarefa.aspx.cs" Inherits="Site.DetalhesTarefa" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Detalhes da tarefa</h2>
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
    <asp:LinkButton ID="btnEditar" runat="server" Text="Editar" OnClick="Editar" />
    <asp:LinkButton ID="btnSalvar" runat="server" Text="Salvar" OnClick="Salvar" />
</asp:Content>
