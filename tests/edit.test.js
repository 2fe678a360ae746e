const { test, before, after } = require('node:test');
const assert = require('node:assert');
const { start, open, settled, rows } = require('./harness');

let site;
before(async () => { site = await start(); });
after(() => site.stop());

function body(dom) { return dom.window.document.querySelector('#Grid_SDXGrid_Table tbody'); }

// Opens the cell's editor, gives it the text and presses Enter.
function edit(dom, row, cell, text) {
  body(dom).rows[row].cells[cell].click();
  const editor = body(dom).rows[row].cells[cell].firstChild;
  editor.value = text;
  editor.dispatchEvent(new dom.window.KeyboardEvent('keydown', { key: 'Enter' }));
}

async function reopen(dom, page) {
  await settled(dom.window.Grid);
  assert.deepStrictEqual(dom.alerts, []);
  dom.window.close();
  return open(site.url + (page || ''));
}

function names(dom) { return dom.window.Grid.Datas.Items.map((data) => data.Values[1]); }

test('an edited text cell is saved', async () => {
  let dom = await open(site.url);
  edit(dom, 0, 2, 'Green Apple');
  assert.strictEqual(body(dom).rows[0].cells[2].textContent, 'Green Apple');
  dom = await reopen(dom);
  assert.strictEqual(rows(dom)[0][1], 'Green Apple');
  dom.window.close();
});

test('a new row takes the next ID and is saved', async () => {
  let dom = await open(site.url);
  dom.window.document.querySelector('#Grid_SDXGrid_Table tfoot a').click();
  assert.deepStrictEqual(rows(dom).pop(), ['9', '', '', false, '']);
  dom = await reopen(dom);
  assert.deepStrictEqual([...dom.window.Grid.Datas.Items.pop().Values], [9, '', null, 0, 0]);
  dom.window.close();
});

test('a deleted row is gone once saved', async () => {
  let dom = await open(site.url);
  body(dom).rows[2].cells[0].querySelector('a').click();
  assert.strictEqual(rows(dom)[2][1], 'Pear');
  dom = await reopen(dom);
  assert.ok(!names(dom).includes('Rye Loaf'));
  dom.window.close();
});

test('a row edited through the template is saved', async () => {
  let dom = await open(site.url);
  const document = dom.window.document, template = document.getElementById('Grid_SDXGrid_EditTemplate');
  body(dom).rows[1].cells[0].dispatchEvent(new dom.window.MouseEvent('dblclick', { bubbles: true }));
  assert.strictEqual(template.style.visibility, 'visible');
  assert.strictEqual(document.getElementById('Name').value, 'Salt & Pepper');
  assert.strictEqual(document.getElementById('InStock').checked, true);
  document.getElementById('Name').value = 'Sea Salt';
  document.getElementById('Added').value = '2025-02-28';
  document.getElementById('CategoryID').value = '1';
  document.getElementById('InStock').checked = false;
  template.querySelector('input[value=OK]').click();
  assert.strictEqual(template.style.visibility, 'hidden');
  dom = await reopen(dom);
  assert.deepStrictEqual(rows(dom)[1], ['2', 'Sea Salt', '2025-02-28', false, 'Fruit']);
  dom.window.close();
});

test('a number with letters and an empty Name are refused and nothing is sent', async () => {
  const sql = await open(site.url + 'Sql.aspx');
  edit(sql, 0, 1, '12x');
  assert.match(sql.alerts[0], /Number: "12x" is not a whole number/);
  assert.strictEqual(rows(sql)[0][0], '1');
  assert.strictEqual(sql.window.Grid.Saving, false);
  sql.window.close();

  const dom = await open(site.url);
  edit(dom, 3, 2, '');
  assert.match(dom.alerts[0], /Name: "" may not be empty/);
  assert.strictEqual(rows(dom)[3][1], 'Cumin');
  assert.strictEqual(dom.window.Grid.Datas.GetChanges().length, 0);
  dom.window.close();
});

test('a change that the page does not take stays pending', async () => {
  const sql = await open(site.url + 'Sql.aspx');
  edit(sql, 1, 2, 'Deux');
  await settled(sql.window.Grid);
  assert.match(sql.alerts[0], /not saved/);
  assert.strictEqual(sql.window.Grid.Datas.GetChanges()[0].State, 'Modified');
  sql.window.close();
});

test('Escape drops an edit, the row shows EditItemStyle while it is open, and an AutoIncrement cell opens no editor', async () => {
  const dom = await open(site.url), name = rows(dom)[4][1];
  body(dom).rows[4].cells[2].click();
  assert.strictEqual(body(dom).rows[4].style.backgroundColor, 'lightyellow');
  const editor = body(dom).rows[4].cells[2].firstChild;
  editor.value = 'Other';
  editor.dispatchEvent(new dom.window.KeyboardEvent('keydown', { key: 'Escape' }));
  assert.strictEqual(rows(dom)[4][1], name);
  assert.strictEqual(body(dom).rows[4].style.backgroundColor, '');
  body(dom).rows[4].cells[1].click();
  assert.strictEqual(body(dom).rows[4].cells[1].querySelector('input'), null);
  assert.strictEqual(dom.window.Grid.Datas.GetChanges().length, 0);
  dom.window.close();
});

test('a date that is no date and a value that another row holds in a Unique column are refused', async () => {
  const dom = await open(site.url);
  edit(dom, 0, 3, '2024-02-30');
  assert.match(dom.alerts[0], /Added: "2024-02-30" is not a date/);
  dom.window.Grid.Columns.Items[1].Unique = true;
  edit(dom, 0, 2, rows(dom)[1][1]);
  assert.match(dom.alerts[1], /is already held by another row/);
  assert.strictEqual(dom.window.Grid.Datas.GetChanges().length, 0);
  dom.window.close();
});

test('with AllowEdit, AllowAdd and AllowDelete false no editor opens and no link is there', async () => {
  const dom = await open(site.url), grid = dom.window.Grid;
  grid.AllowEdit = grid.AllowAdd = grid.AllowDelete = false;
  grid.Draw();
  body(dom).rows[0].cells[2].click();
  assert.strictEqual(body(dom).rows[0].cells[2].querySelector('input'), null);
  assert.strictEqual(dom.window.document.querySelector('#Grid_SDXGrid_Table a'), null);
  dom.window.close();
});
