// SDXGrid: drags a header to the group-by bar; the page's "userimg" div shows the header's text by the pointer.
function SDXGroupByDrager(grid)
{
    this.Grid = grid;
    this.Column = null;
}

SDXGroupByDrager.prototype.Begin = function (column)
{
    this.Column = column;
};

SDXGroupByDrager.prototype.Move = function (event)
{
    var image = document.getElementById("userimg");
    if (this.Column == null || image == null) return;
    image.textContent = this.Column.HeaderText;
    image.style.left = (event.pageX + 10) + "px";
    image.style.top = (event.pageY + 10) + "px";
    image.style.visibility = "visible";
};

SDXGroupByDrager.prototype.End = function (event)
{
    var column = this.Column, image = document.getElementById("userimg"), bar = this.Grid.GroupBy.Element;
    if (column == null) return;
    this.Column = null;
    if (image != null) image.style.visibility = "hidden";
    if (bar != null && bar.contains(event.target)) this.Grid.GroupBy.Add(column);
};
