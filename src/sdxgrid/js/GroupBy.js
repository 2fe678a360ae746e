// SDXGrid: the group-by bar: "Drag Here...", or an item for each grouped column; a click on an item ends that grouping.
function SDXGroupBy(grid)
{
    this.Grid = grid;
    this.Element = null;
}

SDXGroupBy.prototype.Draw = function (parent)
{
    var grid = this.Grid, columns = grid.RowView.GroupColumns;
    var row = SDXCreate("tr", grid.Tables.CreateTable(parent, grid.Styles.GroupByTableStyle));
    this.Element = row.parentNode.parentNode;
    if (columns.length == 0)
        grid.Styles.GroupByTableStyle.Apply(SDXCreate("td", row, sdxLanguage.DragHere));
    for (var i = 0; i < columns.length; i++)
    {
        var cell = SDXCreate("td", row, columns[i].HeaderText);
        grid.Styles.GroupByTableItemStyle.Apply(cell);
        cell.style.cursor = "pointer";
        SDXAddEvent(cell, "click", this.Remover(columns[i]));
    }
};

SDXGroupBy.prototype.Remover = function (column)
{
    var groupBy = this;
    return function () { groupBy.Remove(column); };
};

SDXGroupBy.prototype.Add = function (column)
{
    var columns = this.Grid.RowView.GroupColumns;
    if (columns.indexOf(column) < 0) columns.push(column);
    this.Grid.RowView.Page = 0;
    this.Grid.Draw();
};

SDXGroupBy.prototype.Remove = function (column)
{
    var columns = this.Grid.RowView.GroupColumns;
    columns.splice(columns.indexOf(column), 1);
    this.Grid.Draw();
};
