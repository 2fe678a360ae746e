// SDXGrid: which rows show, in which order and groups, a page at a time: search, sort, group by and paging.
function SDXRowView(grid)
{
    this.Grid = grid;
    this.SearchText = "";
    this.SearchColumn = null;
    this.SortColumn = null;
    this.SortDescending = false;
    this.GroupColumns = [];
    this.Page = 0;
    this.Pages = 1;
}

SDXRowView.prototype.Sort = function (column)
{
    this.SortDescending = this.SortColumn == column && !this.SortDescending;
    this.SortColumn = column;
};

SDXRowView.prototype.Matches = function (data, columns, text)
{
    for (var i = 0; i < columns.length; i++)
        if (columns[i].Field.Text(data.Values[columns[i].Index], columns[i]).toLowerCase().indexOf(text) >= 0) return true;
    return false;
};

SDXRowView.prototype.Compare = function (a, b)
{
    var keys = this.GroupColumns.concat(this.SortColumn ? [this.SortColumn] : []);
    for (var i = 0; i < keys.length; i++)
    {
        var order = keys[i].Field.Compare(a.Values[keys[i].Index], b.Values[keys[i].Index]);
        if (order != 0) return keys[i] == this.SortColumn && this.SortDescending ? -order : order;
    }
    return 0;
};

// The rows found, in their order.
SDXRowView.prototype.GetDatas = function ()
{
    var view = this, found = [], items = this.Grid.Datas.Items, text = this.SearchText.toLowerCase();
    var columns = this.SearchColumn ? [this.SearchColumn] : this.Grid.Columns.GetVisible();
    for (var i = 0; i < items.length; i++)
        if (items[i].State != "Deleted" && (text == "" || this.Matches(items[i], columns, text))) found.push(items[i]);
    return found.sort(function (a, b) { return view.Compare(a, b); });
};

SDXRowView.prototype.GroupKey = function (data, level)
{
    var key = "";
    for (var i = 0; i <= level; i++)
        key += this.GroupColumns[i].Field.Format(data.Values[this.GroupColumns[i].Index]) + "\n";
    return key;
};

// The page's items: { Data } for a row, { Group, Level, Value, Count } where a group starts.
SDXRowView.prototype.GetItems = function ()
{
    var datas = this.GetDatas(), grid = this.Grid, items = [], counts = {};
    this.Pages = grid.AllowPaging ? Math.max(1, Math.ceil(datas.length / grid.RowLimit)) : 1;
    this.Page = Math.max(0, Math.min(this.Page, this.Pages - 1));
    var first = grid.AllowPaging ? this.Page * grid.RowLimit : 0;
    var last = grid.AllowPaging ? Math.min(first + grid.RowLimit, datas.length) : datas.length;
    for (var i = 0; i < datas.length; i++)
        for (var level = 0; level < this.GroupColumns.length; level++)
        {
            var key = this.GroupKey(datas[i], level);
            counts[key] = (counts[key] || 0) + 1;
        }
    for (var i = first; i < last; i++)
    {
        for (var level = 0; level < this.GroupColumns.length; level++)
        {
            var key = this.GroupKey(datas[i], level);
            if (i == first || key != this.GroupKey(datas[i - 1], level))
                items.push({ Group: this.GroupColumns[level], Level: level, Value: datas[i].Values[this.GroupColumns[level].Index], Count: counts[key] });
        }
        items.push({ Data: datas[i] });
    }
    return items;
};
