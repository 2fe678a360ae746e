<%@ Page Language="C#" ValidateRequest="false" %>
<%@ Register TagPrefix="sdx" Namespace="SydaNia" Assembly="SDXGrid" %>
<html>
<head><title>SDXGrid from a SqlDataSource</title></head>
<body>
    <form id="Form" runat="server">
        <asp:SqlDataSource ID="Source" runat="server" ProviderName="Mono.Data.Sqlite" ConnectionString="Data Source=:memory:"
            SelectCommand="SELECT 1 AS Number, 'One' AS Word UNION ALL SELECT 2, 'Two' UNION ALL SELECT 3, 'Three'" />
        <sdx:SDXGrid ID="Grid" runat="server" ResourcePath="sdxgrid" AutoGenerateColumns="false" DataSourceID="Source">
            <Columns>
                <asp:BoundField DataField="Number" HeaderText="Number" />
                <asp:BoundField DataField="Word" HeaderText="Word" />
            </Columns>
        </sdx:SDXGrid>
    </form>
</body>
</html>
