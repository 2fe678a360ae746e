// SDXGrid: the grid's tables: the grid itself (header, rows, footer) and the page's edit template.
function SDXTables(grid)
{
    this.Grid = grid;
    this.TemplateRow = null;
}

// A table in the style; the bar and the navigator take the grid's width, as they do at design time.
SDXTables.prototype.CreateTable = function (parent, style)
{
    var table = SDXCreate("table", parent);
    style.Apply(table);
    if (!style.Width) table.style.width = this.Grid.Styles.Style.Width;
    return SDXCreate("tbody", table);
};

SDXTables.prototype.Draw = function (parent)
{
    var grid = this.Grid, columns = grid.Columns.GetVisible();
    var table = SDXCreate("table", parent);
    table.id = grid.ID + "_SDXGrid_Table";
    grid.Styles.Style.Apply(table);
    var header = SDXCreate("tr", SDXCreate("thead", table));
    grid.Styles.HeaderStyle.Apply(header);
    grid.Styles.SelectorItemStyle.Apply(SDXCreate("td", header));
    for (var i = 0; i < columns.length; i++)
    {
        var cell = SDXCreate("td", header, columns[i].HeaderText);
        cell.className = columns[i].ClassName;
        if (columns[i].Width) cell.style.width = columns[i].Width + "px";
        grid.Events.AttachHeader(columns[i], cell);
    }
    grid.Rows.Draw(SDXCreate("tbody", table), columns);
    if (grid.AllowAdd)
    {
        var footer = SDXCreate("tr", SDXCreate("tfoot", table)), footerCell = SDXCreate("td", footer);
        footerCell.colSpan = columns.length + 1;
        grid.Styles.FooterStyle.Apply(footer);
        SDXCreateLink(footerCell, sdxLanguage.New, function () { grid.AddData(); });
    }
};

// The controls of the template whose id or name is a column's name.
SDXTables.prototype.GetTemplateControls = function (template)
{
    var controls = [], elements = template.querySelectorAll("input, select, textarea");
    for (var i = 0; i < elements.length; i++)
    {
        var column = this.Grid.Columns.GetColumn(elements[i].id) || this.Grid.Columns.GetColumn(elements[i].name);
        if (column != null) controls.push({ Element: elements[i], Column: column });
    }
    return controls;
};

SDXTables.prototype.ShowTemplate = function (row)
{
    var tables = this, grid = this.Grid, template = document.getElementById(grid.ID + "_SDXGrid_EditTemplate");
    if (template == null) return;
    if (template.SDXButtons == null)
    {
        var cell = SDXCreate("td", SDXCreate("tr", template.tBodies[0] || template));
        template.SDXButtons = [SDXCreate("input", cell), SDXCreate("input", cell)];
        template.SDXButtons[0].type = template.SDXButtons[1].type = "button";
        template.SDXButtons[0].value = sdxLanguage.OK;
        template.SDXButtons[1].value = sdxLanguage.Cancel;
        SDXAddEvent(template.SDXButtons[0], "click", function () { tables.AcceptTemplate(template); });
        SDXAddEvent(template.SDXButtons[1], "click", function () { template.style.visibility = "hidden"; });
    }
    this.TemplateRow = row;
    var controls = this.GetTemplateControls(template);
    for (var i = 0; i < controls.length; i++)
    {
        var value = row.Data.Values[controls[i].Column.Index];
        if (controls[i].Element.type == "checkbox")
            controls[i].Element.checked = !!value;
        else
            controls[i].Element.value = controls[i].Column.Field.Format(value);
    }
    var bounds = row.Element.getBoundingClientRect();
    template.style.left = (bounds.left + window.pageXOffset) + "px";
    template.style.top = (bounds.bottom + window.pageYOffset) + "px";
    template.style.visibility = "visible";
};

// OK: the template's values go into the row, with the same checks as a cell's.
SDXTables.prototype.AcceptTemplate = function (template)
{
    var controls = this.GetTemplateControls(template), columns = [], values = [];
    for (var i = 0; i < controls.length; i++)
    {
        columns.push(controls[i].Column);
        values.push(controls[i].Element.type == "checkbox" ? controls[i].Element.checked : controls[i].Element.value);
    }
    if (!this.Grid.UpdateData(this.TemplateRow.Data, columns, values)) return;
    template.style.visibility = "hidden";
    this.TemplateRow.Draw();
};
