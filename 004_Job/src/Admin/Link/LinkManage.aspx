<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="LinkManage.aspx.cs" Inherits="Job.Admin.Link.LinkManage" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>友情链接管理</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<h3>友情链接管理</h3> <a href="LinkManage.aspx">添加链接</a>
<p>网站名称：<asp:TextBox ID="txtName" runat="server" /></p>
<p>链接地址：<asp:TextBox ID="txtLink" runat="server" /></p>
<p>Logo：<asp:FileUpload ID="fileUp" runat="server" /> <asp:Button ID="btnUpload" runat="server" Text="上传" OnClick="btnUpload_Click" /> <asp:Label ID="labFile" runat="server" /></p>
<p>首页显示：<asp:RadioButtonList ID="rdoStatus" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:RadioButtonList></p>
<p>排序：<asp:TextBox ID="txtSort" runat="server" Text="0" /></p>
<p><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" /></p>
<asp:LinkButton ID="linkDel1" runat="server" OnClick="linkDel_Click" OnClientClick="return confirm('确定删除选中的链接吗?');">删除选中</asp:LinkButton>
<asp:GridView ID="GvLink" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckSingle" runat="server" /><asp:HiddenField ID="hidid" runat="server" Value='<%# Eval("ID") %>' /><asp:HiddenField ID="hidurl" runat="server" Value='<%# Eval("ImgUrl") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="网站名称"><ItemTemplate><a href="LinkManage.aspx?lkId=<%# Eval("ID") %>"><%# Eval("L_Name") %></a></ItemTemplate></asp:TemplateField>
<asp:BoundField HeaderText="链接地址" DataField="L_Http" />
<asp:BoundField HeaderText="Logo" DataField="ImgUrl" />
<asp:TemplateField HeaderText="首页显示"><ItemTemplate><%# Convert.ToString(Eval("IsIndex")) == "1" ? "是" : "否" %></ItemTemplate></asp:TemplateField>
<asp:BoundField HeaderText="排序" DataField="Sort" />
</Columns>
</asp:GridView>
<webdiyer:AspNetPager ID="PageAspx" runat="server" PageSize="20" OnPageChanged="PageAspx_PageChanged" />
<asp:LinkButton ID="linkDel" runat="server" OnClick="linkDel_Click" OnClientClick="return confirm('确定删除选中的链接吗?');">删除选中</asp:LinkButton>
</form>
</body>
</html>
