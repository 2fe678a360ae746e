// SDXGrid: the columns, in the order of the values of each row.
function SDXColumn(grid, field, columnName, headerText, className)
{
    this.Grid = grid;
    this.Field = field;
    this.ColumnName = columnName;
    this.HeaderText = headerText;
    this.ClassName = className;
    // the next select box column sets the field's DataSource again
    this.DataSource = field.DataSource;
    this.AllowDBNull = true;
    this.AutoIncrement = false;
    this.AutoIncrementStep = 1;
    this.DefaultValue = "";
    this.DataType = "System.String";
    this.ReadOnly = false;
    this.Visible = true;
    this.Unique = false;
    this.Width = 0;
}

// Why the editor's value can't go into the row's cell, or null.
SDXColumn.prototype.Check = function (text, data)
{
    var error = this.Field.Check(text, this);
    if (error == null)
    {
        var value = this.Field.Parse(text, this), items = this.Grid.Datas.Items;
        if (!this.AllowDBNull && (value == null || value === ""))
            error = sdxLanguage.Empty;
        for (var i = 0; error == null && this.Unique && value != null && i < items.length; i++)
            if (items[i] != data && items[i].State != "Deleted" && this.Field.Format(items[i].Values[this.Index]) == this.Field.Format(value))
                error = sdxLanguage.NotUnique;
    }
    return error == null ? null : this.HeaderText + ": \"" + text + "\" " + error;
};

function SDXColumns(grid)
{
    this.Grid = grid;
    this.Items = [];
}

SDXColumns.prototype.InsertColumn = function (field, columnName, headerText, enabled, className)
{
    var column = new SDXColumn(this.Grid, field, columnName, headerText, className);
    column.Index = this.Items.length;
    this.Items.push(column);
    return column;
};

SDXColumns.prototype.GetColumn = function (columnName)
{
    for (var i = 0; i < this.Items.length; i++)
        if (this.Items[i].ColumnName == columnName) return this.Items[i];
    return null;
};

SDXColumns.prototype.GetVisible = function ()
{
    var columns = [];
    for (var i = 0; i < this.Items.length; i++)
        if (this.Items[i].Visible) columns.push(this.Items[i]);
    return columns;
};
