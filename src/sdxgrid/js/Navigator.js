// SDXGrid: the navigator under the grid: the search row, then the refresh image, the row-limit list and the pager.
function SDXNavigator(grid)
{
    this.Grid = grid;
    this.RowLimits = null;
}

SDXNavigator.prototype.Draw = function (parent)
{
    var navigator = this, grid = this.Grid, view = grid.RowView, styles = grid.Styles;
    var table = grid.Tables.CreateTable(parent, styles.NavigatorStyle);
    if (grid.AllowSearch)
    {
        var searchCell = SDXCreate("td", SDXCreate("tr", table)), columns = grid.Columns.GetVisible();
        searchCell.colSpan = 2;
        searchCell.style.textAlign = "center";
        styles.SearchStyle.Apply(searchCell);
        SDXCreateImage(grid, searchCell, "sp_icoSearch.gif", function () { search(); });
        var box = SDXCreate("input", searchCell);
        box.type = "text";
        box.style.width = "100px";
        box.value = view.SearchText;
        var list = SDXCreate("select", searchCell);
        SDXCreate("option", list, sdxLanguage.AllFields);
        for (var i = 0; i < columns.length; i++)
            SDXCreate("option", list, columns[i].HeaderText);
        list.selectedIndex = columns.indexOf(view.SearchColumn) + 1;
        var search = function ()
        {
            view.SearchText = box.value;
            view.SearchColumn = list.selectedIndex > 0 ? columns[list.selectedIndex - 1] : null;
            navigator.Go(0);
        };
        SDXAddKeyEvent(box, "Enter", search);
    }
    var row = SDXCreate("tr", table), left = SDXCreate("td", row);
    left.style.width = "50%";
    styles.PagerStyle.Apply(left);
    left.style.textAlign = "left";
    SDXCreateImage(grid, left, "refresh.gif", function () { window.location.reload(); });
    if (!grid.AllowPaging) return;
    var limits = SDXCreate("select", left);
    this.RowLimits = this.RowLimits || [grid.RowLimit, grid.RowLimit * 2, grid.RowLimit * 5, grid.RowLimit * 10];
    for (var i = 0; i < this.RowLimits.length; i++)
        SDXCreate("option", limits, String(this.RowLimits[i]));
    limits.value = String(grid.RowLimit);
    SDXAddEvent(limits, "change", function () { grid.RowLimit = parseInt(limits.value, 10); navigator.Go(0); });
    var right = SDXCreate("td", row);
    styles.PagerStyle.Apply(right);
    right.style.textAlign = "right";
    SDXCreateLink(right, sdxLanguage.First, function () { navigator.Go(0); });
    right.appendChild(document.createTextNode(" | "));
    SDXCreateLink(right, sdxLanguage.Previous, function () { navigator.Go(view.Page - 1); });
    right.appendChild(document.createTextNode(" "));
    var page = SDXCreate("input", right);
    page.type = "text";
    page.style.width = "20px";
    page.value = String(view.Page + 1);
    SDXAddKeyEvent(page, "Enter", function () { navigator.Go(parseInt(page.value, 10) - 1 || 0); });
    right.appendChild(document.createTextNode(" / " + view.Pages + " "));
    SDXCreateLink(right, sdxLanguage.Next, function () { navigator.Go(view.Page + 1); });
    right.appendChild(document.createTextNode(" | "));
    SDXCreateLink(right, sdxLanguage.Last, function () { navigator.Go(view.Pages - 1); });
};

SDXNavigator.prototype.Go = function (page)
{
    this.Grid.RowView.Page = page;
    this.Grid.Draw();
};
