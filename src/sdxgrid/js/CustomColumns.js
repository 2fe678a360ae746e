// SDXGrid: the select box field, whose options ([value, text] pairs) the server sets in DataSource before it inserts a column.
var sdxSelectboxField = new SDXField("Selectbox");
sdxSelectboxField.DataSource = [];

sdxSelectboxField.IsNumber = function (column)
{
    return column != null && /^System\.Int/.test(column.DataType);
};

sdxSelectboxField.Text = function (value, column)
{
    var options = column.DataSource, text = this.Format(value);
    for (var i = 0; i < options.length; i++)
        if (String(options[i][0]) == text) return options[i][1];
    return text;
};

sdxSelectboxField.Check = function (text, column)
{
    return this.IsNumber(column) ? sdxNumberField.Check(text) : null;
};

sdxSelectboxField.Parse = function (text, column)
{
    return this.IsNumber(column) ? sdxNumberField.Parse(text) : SDXField.prototype.Parse(text);
};

sdxSelectboxField.CreateEditor = function (value, column)
{
    var list = SDXCreate("select"), options = column.DataSource;
    SDXCreate("option", list, "").value = "";
    for (var i = 0; i < options.length; i++)
        SDXCreate("option", list, options[i][1]).value = options[i][0];
    list.value = this.Format(value);
    return list;
};
