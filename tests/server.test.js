const { test, before, after } = require('node:test');
const assert = require('node:assert');
const { start, open } = require('./harness');

let site;
before(async () => { site = await start(); });
after(() => site.stop());

const columns = [['ID', 'System.Int32'], ['Name', 'System.String'], ['Added', 'System.DateTime'], ['InStock', 'System.Boolean'], ['CategoryID', 'System.Int32']];
const values = (row) => columns.map(([name], i) => row[i] === null ? '' : '<' + name + '>' + (i === 1 ? '<![CDATA_BEGIN[' + row[i] + ']]END>' : row[i]) + '</' + name + '>').join('');
const rowXml = (tag, row, index) => '<' + tag + '>' + values(row) + '<SDXGridRowIndex>' + index + '</SDXGridRowIndex></' + tag + '>';

// POST as ../shared/save-protocol.md describes: one modified, one deleted and one new row.
function save(url) {
  const diffgram = '<?xml version="1.0"?><DataSet TableName="Products"><Columns>' +
    columns.map(([name, type]) => '<Column><Name>' + name + '</Name><DataType>' + type + '</DataType></Column>').join('') + '</Columns>' +
    rowXml('ModifiedOriginalData', [1, 'Apple', '2024-01-15', 'true', 1], 0) +
    rowXml('ModifiedOriginalData', [3, 'Rye Loaf', '2024-03-21', 'false', 3], 2) +
    rowXml('Modified', [1, 'Green <Apple>\n\\', '2024-01-16', 'false', 2], 0) +
    '<Deleted><SDXGridRowIndex>2</SDXGridRowIndex></Deleted>' +
    rowXml('Added', [9, 'Fig', '', 'true', null], 8) + '</DataSet>';
  const envelope = '<JLXGridResponse><Update><Params><Param><![CDATA[' + diffgram + ']]></Param></Params></Update></JLXGridResponse>';
  return fetch(url, { method: 'POST', headers: { 'Content-Type': 'application/x-www-form-urlencoded' }, body: '<?xml version="1.0"?>' + encodeURIComponent(envelope) })
    .then((response) => response.text());
}

test('Default.aspx carries the rows and the columns of its DataSet', async () => {
  const html = await (await fetch(site.url)).text();
  assert.match(html, /Grid\.Datas\.InsertData\(new Array\(1,"Apple",new Date\(2024,0,15\),1,1\)\)/);
  assert.match(html, /"Salt & Pepper"/);
  assert.match(html, /optionsx\[1\]\[1\] = "Spices"[\s\S]*InsertColumn\( sdxSelectboxField,"CategoryID"/);
  assert.match(html, /InsertColumn\( sdxDateField,"Added"/);
});

test('Sql.aspx carries the rows that its SqlDataSource selects', async () => {
  const html = await (await fetch(site.url + 'Sql.aspx')).text();
  assert.match(html, /Grid\.Datas\.InsertData\(new Array\(2,"Two"\)\)/);
  assert.match(html, /InsertColumn\( sdxNumberField,"Number"/);
});

test('a saved change set answers true and the next page shows it', async () => {
  assert.strictEqual(await save(site.url), 'true\n');
  const html = await (await fetch(site.url)).text();
  assert.match(html, /new Array\(1,"Green \\u003cApple\\u003e\\n\\\\",new Date\(2024,0,16\),0,2\)/);
  assert.doesNotMatch(html, /Rye Loaf/);
  assert.match(html, /new Array\(9,"Fig",null,1,0\)/);
  const dom = await open(site.url);
  assert.strictEqual(dom.window.Grid.Datas.Items[0].Values[1], 'Green <Apple>\n\\');
  dom.window.close();
});

test('a page with no OnUpdate handler does not answer true', async () => {
  assert.notStrictEqual(await save(site.url + 'Sql.aspx'), 'true\n');
});
