// SDXGrid: the rows drawn in the grid's body, with the rows that start groups, and the selected row.
function SDXRows(grid)
{
    this.Grid = grid;
    this.Items = [];
    this.Selected = null;
    this.SelectedData = null;
}

SDXRows.prototype.Draw = function (body, columns)
{
    var grid = this.Grid, items = grid.RowView.GetItems();
    this.Items = [];
    this.Selected = null;
    for (var i = 0; i < items.length; i++)
    {
        if (items[i].Group)
        {
            var group = items[i], cell = SDXCreate("td", SDXCreate("tr", body));
            cell.colSpan = columns.length + 1;
            cell.style.paddingLeft = (group.Level * 16) + "px";
            grid.Styles.GroupByItemStyle.Apply(cell);
            cell.appendChild(document.createTextNode(group.Group.HeaderText + ": " + group.Group.Field.Text(group.Value, group.Group) + " (" + group.Count + ")"));
            continue;
        }
        var row = new SDXRow(grid, items[i].Data, this.Items.length, body, columns);
        if (row.Data == this.SelectedData) this.Selected = row;
        this.Items.push(row);
    }
};

// Selects the row; the row selected before gets its own style back.
SDXRows.prototype.Select = function (row)
{
    var before = this.Selected;
    this.Selected = row;
    this.SelectedData = row.Data;
    if (before != null) before.Restore();
    row.Restore();
};
