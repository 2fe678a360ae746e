// SDXGrid: a data cell, which shows its value by its column's field and edits it in place.
function SDXCell(row, column)
{
    var cell = this;
    this.Row = row;
    this.Column = column;
    this.Editor = null;
    this.Element = SDXCreate("td", row.Element);
    if (column.Width) this.Element.style.width = column.Width + "px";
    SDXAddEvent(this.Element, "click", function () { cell.BeginEdit(); });
    this.Draw();
}

SDXCell.prototype.Value = function ()
{
    return this.Row.Data.Values[this.Column.Index];
};

SDXCell.prototype.Draw = function ()
{
    this.Element.innerHTML = "";
    this.Column.Field.Draw(this.Element, this.Value(), this.Column);
};

SDXCell.prototype.BeginEdit = function ()
{
    var cell = this, grid = this.Row.Grid;
    if (!grid.AllowEdit || this.Column.ReadOnly || this.Column.AutoIncrement || this.Editor != null) return;
    this.Editor = this.Column.Field.CreateEditor(this.Value(), this.Column);
    this.Element.innerHTML = "";
    this.Element.appendChild(this.Editor);
    this.Row.Edit(true);
    SDXAddKeyEvent(this.Editor, "Enter", function () { cell.EndEdit(true); });
    SDXAddKeyEvent(this.Editor, "Escape", function () { cell.EndEdit(false); });
    SDXAddEvent(this.Editor, "blur", function () { cell.EndEdit(true); });
    this.Editor.focus();
};

// Keeps the editor's value, when it passes the column's checks, or drops it.
SDXCell.prototype.EndEdit = function (keep)
{
    var editor = this.Editor;
    if (editor == null) return;
    this.Editor = null;
    if (keep) this.Row.Grid.UpdateData(this.Row.Data, [this.Column], [this.Column.Field.EditorValue(editor)]);
    this.Row.Edit(false);
    this.Draw();
};
