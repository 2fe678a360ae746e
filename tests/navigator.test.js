const { test, before, after } = require('node:test');
const assert = require('node:assert');
const { start, open, rows } = require('./harness');

let site, dom, window, document;
before(async () => {
  site = await start();
  dom = await open(site.url);
  ({ window } = dom);
  ({ document } = window);
});
after(() => { window.close(); site.stop(); });

const names = () => rows(dom).map((row) => row[1]);
const header = (text) => [...document.querySelectorAll('#Grid_SDXGrid_Table thead td')].find((cell) => cell.firstChild && cell.firstChild.nodeValue == text);
const link = (text) => [...document.querySelectorAll('#Div_SDXGrid_Grid a')].find((a) => a.textContent == text);
const mouse = (target, type, x) => target.dispatchEvent(new window.MouseEvent(type, { bubbles: true, clientX: x || 0 }));
const enter = (box) => box.dispatchEvent(new window.KeyboardEvent('keydown', { key: 'Enter' }));

function search(text, field) {
  const cell = document.querySelector('img[src$="sp_icoSearch.gif"]').parentNode;
  cell.querySelector('input').value = text;
  cell.querySelector('select').selectedIndex = field;
  cell.querySelector('img').click();
}

test('a search leaves the rows whose text holds it, in one field or in all', () => {
  search('PE', 2);
  assert.deepStrictEqual(names(), ['Salt & Pepper', 'Pear']);
  search('spices', 0);
  assert.deepStrictEqual(names(), ['Salt & Pepper', 'Cumin', 'Nutmeg']);
  search('nothing like it', 0);
  assert.deepStrictEqual(names(), []);
  search('', 0);
  assert.strictEqual(names().length, 5);
});

test('a click on a header sorts by its values, a second click the other way', () => {
  header('Added').click();
  assert.deepStrictEqual(names().slice(0, 2), ['Apple', 'Salt & Pepper']);
  header('Added').click();
  assert.deepStrictEqual(names().slice(0, 2), ['Nutmeg', 'Plum']);
  header('ID').click();
  assert.deepStrictEqual(names()[0], 'Apple');
});

test('the pager steps through the pages and the row-limit list sets their size', () => {
  link('Next').click();
  assert.deepStrictEqual(names(), ['Baguette', 'Plum', 'Nutmeg']);
  link('<<').click();
  assert.strictEqual(names()[0], 'Apple');
  link('>>').click();
  assert.strictEqual(names()[0], 'Baguette');
  const page = document.querySelector('input[style*="width: 20px"]');
  assert.match(page.parentNode.textContent, /<< \| Previous\s+\/ 2 Next \| >>/);
  page.value = '1';
  enter(page);
  assert.strictEqual(names()[0], 'Apple');
  const limits = document.querySelector('img[src$="refresh.gif"]').nextSibling;
  limits.value = '10';
  limits.dispatchEvent(new window.Event('change'));
  assert.strictEqual(names().length, 8);
});

test('a header dropped on the bar groups the rows, and a click on its item ends it', () => {
  mouse(header('Category'), 'mousedown');
  mouse(document.body, 'mousemove');
  assert.strictEqual(document.getElementById('userimg').textContent, 'Category');
  assert.strictEqual(document.getElementById('userimg').style.visibility, 'visible');
  const bar = document.querySelector('#Div_SDXGrid_Grid > table td');
  mouse(bar, 'mouseup');
  assert.deepStrictEqual(rows(dom).slice(0, 5).map((row) => typeof row == 'string' ? row : row[1]),
    ['Category: Fruit (3)', 'Apple', 'Pear', 'Plum', 'Category: Spices (3)']);
  const item = document.querySelector('#Div_SDXGrid_Grid > table td');
  assert.strictEqual(item.textContent, 'Category');
  item.click();
  assert.strictEqual(document.querySelector('#Div_SDXGrid_Grid > table td').textContent, 'Drag Here...');
  assert.strictEqual(names()[1], 'Salt & Pepper');
});

test('dragging a header\'s right edge sets the column\'s width', () => {
  mouse(header('Name').querySelector('.SDXGridResizer'), 'mousedown', 100);
  mouse(document.body, 'mousemove', 160);
  mouse(document.body, 'mouseup', 160);
  assert.strictEqual(header('Name').style.width, '60px');
  mouse(document.body, 'mousemove', 300);
  assert.strictEqual(header('Name').style.width, '60px');
});
