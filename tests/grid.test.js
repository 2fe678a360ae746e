const { test, before, after } = require('node:test');
const assert = require('node:assert');
const { start, open, rows } = require('./harness');

let site, dom, document;
before(async () => {
  site = await start();
  dom = await open(site.url);
  document = dom.window.document;
});
after(() => { dom.window.close(); site.stop(); });

test('the grid shows the first page of its rows as the DataSet holds them', async () => {
  const header = document.querySelector('#Grid_SDXGrid_Table thead tr');
  assert.deepStrictEqual([...header.cells].map((cell) => cell.textContent), ['', 'ID', 'Name', 'Added', 'In Stock', 'Category']);
  assert.strictEqual(header.cells[1].className, 'SmlTblTitle3');
  const shown = rows(dom);
  assert.strictEqual(shown.length, 5);
  assert.deepStrictEqual(shown[0], ['1', 'Apple', '2024-01-15', true, 'Fruit']);
  assert.deepStrictEqual(shown[2], ['3', 'Rye Loaf', '2024-03-21', false, 'Bread']);
  assert.strictEqual(shown[1][1], 'Salt & Pepper');
  assert.match(document.getElementById('Div_SDXGrid_Grid').textContent, /Drag Here\.\.\.[\s\S]*All Fields[\s\S]*Previous/);

  const sql = await open(site.url + 'Sql.aspx');
  assert.deepStrictEqual(rows(sql), [['1', 'One'], ['2', 'Two'], ['3', 'Three']]);
  sql.window.close();
});

test('the styles that the server sends land on the parts they name', () => {
  const table = document.getElementById('Grid_SDXGrid_Table');
  assert.strictEqual(table.rows[0].style.backgroundColor, 'gray');
  assert.strictEqual(table.rows[0].style.fontSize, '10pt');
  assert.strictEqual(table.getAttribute('rules'), 'all');
  assert.strictEqual(table.rows[1].cells[0].style.backgroundColor, 'gray');
  assert.strictEqual(table.rows[1].style.height, '20px');
});

test('a click on a selector cell selects that row and unselects the one before', () => {
  const body = document.querySelector('#Grid_SDXGrid_Table tbody');
  body.rows[0].cells[0].click();
  assert.strictEqual(body.rows[0].style.backgroundColor, 'rgb(49, 105, 198)');
  body.rows[2].cells[0].click();
  assert.strictEqual(body.rows[2].style.backgroundColor, 'rgb(49, 105, 198)');
  assert.strictEqual(body.rows[0].style.backgroundColor, '');
});
