// SDXGrid: the mouse and key events of the grid: headers (sort, group-by drag, resize) and the document's moves.
function SDXAddEvent(element, type, handler)
{
    element.addEventListener(type, handler, false);
}

function SDXAddKeyEvent(element, key, handler)
{
    SDXAddEvent(element, "keydown", function (event) { if (event.key == key) { event.preventDefault(); handler(event); } });
}

function SDXEvents(grid)
{
    this.Grid = grid;
    this.Resizing = null;
}

SDXEvents.prototype.Attach = function ()
{
    var events = this, grid = this.Grid;
    SDXAddEvent(document, "mousemove", function (event) { grid.GroupByDrager.Move(event); events.Resize(event); });
    SDXAddEvent(document, "mouseup", function (event) { grid.GroupByDrager.End(event); events.Resizing = null; });
};

SDXEvents.prototype.AttachHeader = function (column, cell)
{
    var events = this, grid = this.Grid;
    if (grid.AllowSorting)
        SDXAddEvent(cell, "click", function () { grid.RowView.Sort(column); grid.Draw(); });
    if (grid.AllowGroupBy)
        SDXAddEvent(cell, "mousedown", function () { grid.GroupByDrager.Begin(column); });
    if (grid.AllowResize)
    {
        var handle = SDXCreate("span", cell);
        handle.className = "SDXGridResizer";
        SDXAddEvent(handle, "click", function (event) { event.stopPropagation(); });
        SDXAddEvent(handle, "mousedown", function (event)
        {
            event.stopPropagation();
            event.preventDefault();
            events.Resizing = { Column: column, Cell: cell, X: event.clientX, Width: cell.offsetWidth || column.Width };
        });
    }
};

SDXEvents.prototype.Resize = function (event)
{
    var resizing = this.Resizing;
    if (resizing == null) return;
    resizing.Column.Width = Math.max(10, resizing.Width + event.clientX - resizing.X);
    resizing.Cell.style.width = resizing.Column.Width + "px";
};
