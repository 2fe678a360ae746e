<%@ Page Language="C#" ValidateRequest="false" %>
<%@ Register TagPrefix="sdx" Namespace="SydaNia" Assembly="SDXGrid" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="SydaNia" %>
<script runat="server">
    static DataSet Data;

    static DataSet CreateData()
    {
        DataSet dataSet = new DataSet("Shop");
        DataTable categories = dataSet.Tables.Add("Categories");
        categories.Columns.Add("ID", typeof(int));
        categories.Columns.Add("Name", typeof(string));
        categories.PrimaryKey = new DataColumn[] { categories.Columns["ID"] };
        categories.Rows.Add(1, "Fruit");
        categories.Rows.Add(2, "Spices");
        categories.Rows.Add(3, "Bread");

        DataTable products = dataSet.Tables.Add("Products");
        DataColumn id = products.Columns.Add("ID", typeof(int));
        id.AutoIncrement = true;
        id.AutoIncrementSeed = 1;
        products.Columns.Add("Name", typeof(string)).AllowDBNull = false;
        products.Columns.Add("Added", typeof(DateTime));
        products.Columns.Add("InStock", typeof(bool));
        products.Columns.Add("CategoryID", typeof(int));
        products.PrimaryKey = new DataColumn[] { id };
        products.Rows.Add(null, "Apple", new DateTime(2024, 1, 15), true, 1);
        products.Rows.Add(null, "Salt & Pepper", new DateTime(2024, 2, 3), true, 2);
        products.Rows.Add(null, "Rye Loaf", new DateTime(2024, 3, 21), false, 3);
        products.Rows.Add(null, "Pear", new DateTime(2024, 4, 8), true, 1);
        products.Rows.Add(null, "Cumin", new DateTime(2024, 5, 30), false, 2);
        products.Rows.Add(null, "Baguette", new DateTime(2024, 6, 12), true, 3);
        products.Rows.Add(null, "Plum", new DateTime(2024, 7, 1), false, 1);
        products.Rows.Add(null, "Nutmeg", new DateTime(2024, 12, 24), true, 2);
        dataSet.Relations.Add(categories.Columns["ID"], products.Columns["CategoryID"]);
        dataSet.AcceptChanges();
        return dataSet;
    }

    void Page_Load(object sender, EventArgs e)
    {
        if (Data == null) Data = CreateData();
        Grid.DataSource = Data;
    }

    void Grid_Update(object sender, OnUpdateEventArgs e)
    {
        DataTable products = Data.Tables["Products"];
        products.Merge(e.Dataset.Tables[0], false, MissingSchemaAction.Ignore);
        products.AcceptChanges();
        Grid.AcceptChanges();
    }
</script>
<html>
<head><title>SDXGrid example</title></head>
<body>
    <form id="Form" runat="server">
        <sdx:SDXGrid ID="Grid" runat="server" ResourcePath="sdxgrid" AutoGenerateColumns="false" DataMember="Products"
            AllowPaging="true" PageSize="5" AllowSorting="true" AllowEditTemplate="true" OnOnUpdate="Grid_Update">
            <RowStyle Height="20px" />
            <EditRowStyle BackColor="LightYellow" />
            <Columns>
                <asp:BoundField DataField="ID" HeaderText="ID" />
                <asp:BoundField DataField="Name" HeaderText="Name" />
                <asp:BoundField DataField="Added" HeaderText="Added" />
                <asp:BoundField DataField="InStock" HeaderText="In Stock" />
                <asp:BoundField DataField="CategoryID" HeaderText="Category" />
            </Columns>
            <EmptyDataTemplate>
                Name <asp:TextBox ID="Name" runat="server" />
                Added <asp:TextBox ID="Added" runat="server" />
                Category <asp:TextBox ID="CategoryID" runat="server" />
                <asp:CheckBox ID="InStock" runat="server" Text="In Stock" />
            </EmptyDataTemplate>
        </sdx:SDXGrid>
    </form>
</body>
</html>
