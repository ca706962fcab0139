<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="EditorControl.ascx.cs" Inherits="Portal.Controls.EditorControl" %>
<%@ Register Assembly="CuteEditor" Namespace="CuteEditor" TagPrefix="CE" %>
<CE:Editor ID="Editor1" runat="server" Rows="15" Columns="80" />
