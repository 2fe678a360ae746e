// SDXGrid: the rows' data with their states, and the diffgram of their changes that the server's OnLoad reads.
function SDXData(values, index)
{
    this.Values = values;
    this.Original = null;
    this.State = "Added";
    // SDXGridRowIndex: the row's place in the browser's data
    this.Index = index;
    this.Version = 0;
}

function SDXDatas(grid)
{
    this.Grid = grid;
    this.Items = [];
    this.Count = 0;
}

SDXDatas.prototype.InsertData = function (values)
{
    var data = new SDXData(values, this.Count++);
    this.Items.push(data);
    return data;
};

SDXDatas.prototype.SetValue = function (data, index, value)
{
    if (data.State == "Unchanged") data.State = "Modified";
    data.Values[index] = value;
    data.Version++;
};

SDXDatas.prototype.DeleteData = function (data)
{
    if (data.State == "Added")
        this.Items.splice(this.Items.indexOf(data), 1);
    else
        data.State = "Deleted";
    data.Version++;
};

SDXDatas.prototype.GetChanges = function ()
{
    var changes = [];
    for (var i = 0; i < this.Items.length; i++)
        if (this.Items[i].State != "Unchanged") changes.push(this.Items[i]);
    return changes;
};

// With no items, all that is loaded is the original data; else the items that have not changed since they were sent.
SDXDatas.prototype.AcceptChanges = function (items)
{
    var all = items == null;
    items = all ? this.Items.slice(0) : items;
    for (var i = 0; i < items.length; i++)
    {
        var data = items[i];
        if (!all && data.Version != data.SentVersion) continue;
        if (data.State == "Deleted")
            this.Items.splice(this.Items.indexOf(data), 1);
        data.State = "Unchanged";
        data.Original = data.Values.slice(0);
    }
};

SDXDatas.prototype.GetRowXml = function (tagName, values, index)
{
    var xml = "<" + tagName + ">", columns = this.Grid.Columns.Items;
    for (var i = 0; values != null && i < columns.length; i++)
        if (values[i] != null)
            xml += "<" + columns[i].ColumnName + ">" + columns[i].Field.Xml(values[i]) + "</" + columns[i].ColumnName + ">";
    return xml + "<SDXGridRowIndex>" + index + "</SDXGridRowIndex></" + tagName + ">";
};

SDXDatas.prototype.GetDiffgram = function (items)
{
    var columns = this.Grid.Columns.Items;
    var xml = "<?xml version=\"1.0\"?><DataSet TableName=\"" + this.Grid.DataSetTableName + "\"><Columns>";
    for (var i = 0; i < columns.length; i++)
        xml += "<Column><Name>" + columns[i].ColumnName + "</Name><DataType>" + columns[i].DataType + "</DataType></Column>";
    xml += "</Columns>";
    for (var i = 0; i < items.length; i++)
    {
        var data = items[i];
        if (data.State == "Modified" || data.State == "Deleted")
            xml += this.GetRowXml("ModifiedOriginalData", data.Original, data.Index);
        if (data.State == "Modified" || data.State == "Added")
            xml += this.GetRowXml(data.State, data.Values, data.Index);
        if (data.State == "Deleted")
            xml += this.GetRowXml("Deleted", null, data.Index);
    }
    return xml + "</DataSet>";
};
