// SDXGrid: the fields, one a kind of column: how a value is shown, edited, checked, read back, ordered and sent.
function SDXField(name)
{
    this.Name = name;
}

// The value as an editor holds it.
SDXField.prototype.Format = function (value)
{
    return value == null ? "" : String(value);
};

// The value as the cell shows it.
SDXField.prototype.Text = function (value, column)
{
    return this.Format(value);
};

// The value as the diffgram carries it.
SDXField.prototype.Xml = function (value)
{
    return this.Format(value);
};

// Why an editor's value can't be taken, or null.
SDXField.prototype.Check = function (text, column)
{
    return null;
};

SDXField.prototype.Parse = function (text, column)
{
    return text === "" ? null : text;
};

SDXField.prototype.Compare = function (a, b)
{
    if (a == null) return b == null ? 0 : -1;
    if (b == null) return 1;
    return a < b ? -1 : (a > b ? 1 : 0);
};

SDXField.prototype.Draw = function (cell, value, column)
{
    cell.appendChild(document.createTextNode(this.Text(value, column)));
};

SDXField.prototype.CreateEditor = function (value, column)
{
    var input = SDXCreate("input");
    input.type = "text";
    input.value = this.Format(value);
    return input;
};

SDXField.prototype.EditorValue = function (editor)
{
    return editor.value;
};

var sdxStringField = new SDXField("String");
sdxStringField.Parse = function (text) { return text; };
sdxStringField.Xml = function (value) { return "<![CDATA_BEGIN[" + value + "]]END>"; };

var sdxNumberField = new SDXField("Number");
sdxNumberField.Check = function (text) { return /^\s*(-?\d+)?\s*$/.test(text) ? null : sdxLanguage.NotNumber; };
sdxNumberField.Parse = function (text) { return /^\s*$/.test(text) ? null : parseInt(text, 10); };

var sdxDateField = new SDXField("Date");
sdxDateField.Format = function (value) { return value == null ? "" : SDXFormatDate(value); };
sdxDateField.Check = function (text) { return this.Parse(text) === undefined ? sdxLanguage.NotDate : null; };
// null for an empty text, undefined for one that is no date.
sdxDateField.Parse = function (text)
{
    var parts = /^\s*(\d{4})-(\d{1,2})-(\d{1,2})\s*$/.exec(text);
    if (parts == null) return /^\s*$/.test(text) ? null : undefined;
    var date = new Date(parts[1], parts[2] - 1, parts[3]);
    return date.getMonth() == parts[2] - 1 && date.getDate() == parts[3] ? date : undefined;
};

var sdxBooleanField = new SDXField("Boolean");
sdxBooleanField.Format = function (value) { return value ? "true" : "false"; };
sdxBooleanField.Text = function () { return ""; };
sdxBooleanField.Parse = function (value)
{
    if (typeof value == "boolean") return value;
    return /^\s*$/.test(value) ? null : /^\s*(true|1)\s*$/i.test(value);
};
sdxBooleanField.Draw = function (cell, value)
{
    var box = this.CreateEditor(value);
    box.disabled = true;
    box.style.pointerEvents = "none";
    cell.appendChild(box);
};
sdxBooleanField.CreateEditor = function (value)
{
    var box = SDXCreate("input");
    box.type = "checkbox";
    box.checked = !!value;
    return box;
};
sdxBooleanField.EditorValue = function (editor) { return editor.checked; };
