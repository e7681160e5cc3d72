<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ExcluirTarefa.aspx.cs" Inherits="Site.ExcluirTarefa" %>
