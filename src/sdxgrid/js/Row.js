// SDXGrid: a data row: its selector cell (select, delete, edit template) and its cells.
function SDXRow(grid, data, index, body, columns)
{
    var row = this;
    this.Grid = grid;
    this.Data = data;
    this.Index = index;
    this.Editing = false;
    this.Element = SDXCreate("tr", body);
    this.Selector = SDXCreate("td", this.Element);
    grid.Styles.SelectorItemStyle.Apply(this.Selector);
    SDXAddEvent(this.Selector, "click", function () { grid.Rows.Select(row); });
    SDXAddEvent(this.Selector, "dblclick", function () { if (grid.AllowEditTemplate) grid.Tables.ShowTemplate(row); });
    if (grid.AllowDelete)
        SDXCreateLink(this.Selector, sdxLanguage.Delete, function () { grid.DeleteData(data); }).className = "SDXGridDelete";
    this.Cells = [];
    for (var i = 0; i < columns.length; i++)
        this.Cells.push(new SDXCell(this, columns[i]));
    this.Restore();
}

// Puts on the row the item style of its place, then the selected and the edit style where they hold.
SDXRow.prototype.Restore = function ()
{
    var styles = this.Grid.Styles;
    this.Element.style.cssText = "";
    this.Element.className = "";
    styles.ItemStyle.Apply(this.Element);
    if (this.Index % 2 == 1) styles.AlternatingItemStyle.Apply(this.Element);
    if (this.Grid.Rows.SelectedData == this.Data) styles.SelectedItemStyle.Apply(this.Element);
    if (this.Editing) styles.EditItemStyle.Apply(this.Element);
};

SDXRow.prototype.Edit = function (editing)
{
    this.Editing = editing;
    this.Restore();
};

SDXRow.prototype.Draw = function ()
{
    for (var i = 0; i < this.Cells.length; i++)
        this.Cells[i].Draw();
};
