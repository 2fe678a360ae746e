// SDXGrid: the grid that the server's script makes, sets and draws; it checks its changes and sends them to the page.
function SDXGrid(id, divId, containerId)
{
    this.ID = id;
    this.DivID = divId;
    this.ContainerID = containerId;
    this.RowLimit = 30;
    this.ResourcePath = "sdxgrid/";
    this.AllowEditTemplate = false;
    this.AllowEdit = true;
    this.AllowDelete = true;
    this.AllowAdd = true;
    this.AllowSearch = true;
    this.AllowGroupBy = true;
    this.AllowResize = true;
    this.AllowPaging = false;
    this.AllowSorting = false;
    this.DataSetName = "";
    this.DataSetTableName = "";
    this.DataSetNamespace = "";
    this.Saving = false;
    this.SaveAgain = false;
    this.Styles = new SDXStyles();
    this.Datas = new SDXDatas(this);
    this.Columns = new SDXColumns(this);
    this.RowView = new SDXRowView(this);
    this.Rows = new SDXRows(this);
    this.Tables = new SDXTables(this);
    this.GroupBy = new SDXGroupBy(this);
    this.GroupByDrager = new SDXGroupByDrager(this);
    this.Navigator = new SDXNavigator(this);
    this.Events = new SDXEvents(this);
}

SDXGrid.prototype.Initialize = function ()
{
    this.Events.Attach();
    this.Draw();
};

SDXGrid.prototype.Draw = function ()
{
    var div = document.getElementById(this.DivID);
    div.innerHTML = "";
    this.GroupBy.Element = null;
    if (this.AllowGroupBy) this.GroupBy.Draw(div);
    this.Tables.Draw(div);
    this.Navigator.Draw(div);
};

// Puts the editors' values into the row's columns when each passes its column's checks, and sends the change.
SDXGrid.prototype.UpdateData = function (data, columns, values)
{
    var changed = false;
    for (var i = 0; i < columns.length; i++)
    {
        var error = columns[i].Check(values[i], data);
        if (error != null)
        {
            alert(error);
            return false;
        }
    }
    for (var i = 0; i < columns.length; i++)
    {
        var field = columns[i].Field, value = field.Parse(values[i], columns[i]);
        if (field.Format(value) == field.Format(data.Values[columns[i].Index])) continue;
        this.Datas.SetValue(data, columns[i].Index, value);
        changed = true;
    }
    if (changed) this.Save();
    return true;
};

// A new row: each column's DefaultValue; an AutoIncrement column's largest value plus its step.
SDXGrid.prototype.AddData = function ()
{
    var columns = this.Columns.Items, items = this.Datas.Items, values = [];
    for (var i = 0; i < columns.length; i++)
    {
        var field = columns[i].Field, value = field.Check(columns[i].DefaultValue, columns[i]) ? null : field.Parse(columns[i].DefaultValue, columns[i]);
        for (var j = 0; columns[i].AutoIncrement && j < items.length; j++)
            if (value == null || items[j].Values[i] > value) value = items[j].Values[i];
        values.push(columns[i].AutoIncrement ? (value == null ? 0 : value) + columns[i].AutoIncrementStep : value);
    }
    this.Datas.InsertData(values);
    this.RowView.Page = this.RowView.Pages;
    this.Draw();
    this.Save();
};

SDXGrid.prototype.DeleteData = function (data)
{
    this.Datas.DeleteData(data);
    if (this.Rows.SelectedData == data) this.Rows.SelectedData = null;
    this.Draw();
    this.Save();
};

// Sends the pending changes to the page's own address (../shared/save-protocol.md); an answer that starts with "true" accepts them.
SDXGrid.prototype.Save = function ()
{
    if (this.Saving)
    {
        this.SaveAgain = true;
        return;
    }
    var grid = this, changes = this.Datas.GetChanges(), request = new XMLHttpRequest();
    if (changes.length == 0) return;
    for (var i = 0; i < changes.length; i++)
        changes[i].SentVersion = changes[i].Version;
    var envelope = "<JLXGridResponse><Update><Params><Param><![CDATA[" + this.Datas.GetDiffgram(changes) + "]]></Param></Params></Update></JLXGridResponse>";
    request.open("POST", window.location.href, true);
    request.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
    request.onreadystatechange = function ()
    {
        if (request.readyState != 4) return;
        grid.Saving = false;
        if (request.responseText.indexOf("true") == 0)
            grid.Datas.AcceptChanges(changes);
        else
            alert(sdxLanguage.NotSaved);
        if (grid.SaveAgain)
        {
            grid.SaveAgain = false;
            grid.Save();
        }
    };
    this.Saving = true;
    request.send("<?xml version=\"1.0\"?>" + encodeURIComponent(envelope));
};
