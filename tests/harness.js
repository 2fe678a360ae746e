// Starts example/run.sh on spare loopback ports for one test file, and opens its pages in jsdom.
const { spawn } = require('node:child_process');
const net = require('node:net');
const path = require('node:path');
const { JSDOM } = require('jsdom');

function sparePort() {
  return new Promise((resolve) => {
    const server = net.createServer().listen(0, '127.0.0.1', () => {
      const port = server.address().port;
      server.close(() => resolve(port));
    });
  });
}

async function start() {
  const env = { ...process.env, PORT: String(await sparePort()), FCGI_PORT: String(await sparePort()) };
  const child = spawn('bash', [path.join(__dirname, '../example/run.sh')], { env, detached: true, stdio: 'ignore' });
  const url = 'http://127.0.0.1:' + env.PORT + '/';
  for (let tries = 0; tries < 240; tries++) {
    try {
      if ((await fetch(url)).ok) break;
    } catch (e) { }
    await new Promise((resolve) => setTimeout(resolve, 500));
  }
  return { url, stop: () => process.kill(-child.pid, 'SIGTERM') };
}

// Loads a page with its scripts run; window.alert records what it says in dom.alerts.
async function open(url) {
  const alerts = [];
  const dom = await JSDOM.fromURL(url, {
    runScripts: 'dangerously', resources: 'usable', pretendToBeVisual: true,
    beforeParse(window) { window.alert = (text) => alerts.push(text); },
  });
  await new Promise((resolve) => dom.window.addEventListener('load', resolve));
  dom.alerts = alerts;
  return dom;
}

// Resolves once the grid's pending save has been answered.
async function settled(grid) {
  for (let tries = 0; tries < 200 && grid.Saving; tries++) await new Promise((resolve) => setTimeout(resolve, 50));
}

// The grid's body rows as their cells' texts, the selector cell left out; a row that starts a group as its one text.
function rows(dom) {
  return [...dom.window.document.querySelectorAll('#Grid_SDXGrid_Table tbody tr')].map((row) =>
    row.cells.length == 1 ? row.cells[0].textContent : [...row.cells].slice(1).map((cell) => cell.querySelector('input[type=checkbox]') ? cell.firstChild.checked : cell.textContent));
}

module.exports = { start, open, settled, rows };
