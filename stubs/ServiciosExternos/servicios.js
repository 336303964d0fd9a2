// Stand-in for the outside services NorriVo calls over HTTP (node, no packages), on 127.0.0.1:8090
// (NV_SERVICIOS_PORT). What they keep goes under /tmp/norrivo/servicios (NV_SERVICIOS_DIR): each gateway call in
// pagos.jsonl, each SMS in sms.jsonl, each person in personas/<document>.xml.
//   /placetopay  PlaceToPay REST (/api/session, /api/session/{id}, /api/collect) and SOAP (/placetopay/soap/...)
//   /payu        PayU (/payments-api/4.0/service.cgi, /reports-api/4.0/service.cgi), answers in XML as PayU does
//   /wompi       Wompi (/transactions, /merchants, /tokens, /payment_sources; its web checkout /wompi/p/)
//   /datafast    DataFast / OPPWA (/v1/checkouts, /v1/registrations, /v1/payments)
//   /sms         SMS (/api/v3/sendsms/json and the bulk GET /Api/get/send.php), each message accepted
//   /persona     the person service's SOAP (guardarPersona keeps, consultarDatosBasicosPersona answers from it)
// Every payment is answered declined/rejected, always.
const http = require('http'), fs = require('fs'), path = require('path');
const DIR = process.env.NV_SERVICIOS_DIR || '/tmp/norrivo/servicios';
const PORT = +(process.env.NV_SERVICIOS_PORT || 8090);
fs.mkdirSync(path.join(DIR, 'personas'), { recursive: true });
let siguiente = 1000;
const sesiones = {}, wompiTx = {}, checkouts = {};
const guardar = (f, o) => fs.appendFileSync(path.join(DIR, f), JSON.stringify(o) + '\n');
const ahora = () => new Date().toISOString();
const json = v => ['application/json', JSON.stringify(v)];
const xml = v => ['text/xml; charset=utf-8', '<?xml version="1.0" encoding="utf-8"?>' + v];
const q = (s, k) => new URL(s, 'http://x').searchParams.get(k);

function placetopay(m, p, b) {
  const id = (p.match(/\/api\/session\/(\d+)/) || [])[1], d = b.trim().startsWith('{') ? JSON.parse(b) : null;
  if (p.endsWith('/api/session') && m === 'POST') {
    const n = ++siguiente; sesiones[n] = d || {};
    return json({ status: { status: 'OK', reason: 'PC', message: 'La petición se ha procesado correctamente', date: ahora() },
      requestId: n, processUrl: `http://127.0.0.1:${PORT}/placetopay/checkout/${n}` });
  }
  if (id || p.endsWith('/api/collect')) {
    const r = sesiones[id] || d || {};
    const ref = (r.payment || r.subscription || {}).reference || '';
    const st = { status: 'REJECTED', reason: '05', message: 'La transacción ha sido rechazada', date: ahora() };
    const monto = ((r.payment || {}).amount) || { currency: 'COP', total: 0 };
    return json({ requestId: +(id || ++siguiente), status: st, request: r,
      payment: [{ status: st, internalReference: ++siguiente, reference: ref, paymentMethod: 'visa', paymentMethodName: 'Visa',
        issuerName: 'BANCO', amount: { from: monto, to: monto, factor: 1 }, authorization: '000000', receipt: String(siguiente),
        franchise: 'CR_VS', refunded: false, processorFields: [] }],
      // a session that asked for a subscription (a card's token) gets it answered, declined: no token
      subscription: r.subscription ? { type: 'token', status: st, instrument: [] } : null });
  }
  const op = (b.match(/<(?:\w+:)?Body[^>]*>\s*<(?:\w+:)?(\w+)/) || [])[1] || 'operation';
  const ns = (b.match(/<(?:\w+:)?\w+ [^>]*xmlns(?::\w+)?="(https:\/\/api\.placetopay[^"]*)"/) || [])[1] || '';
  return xml(`<soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/"><soap:Body><${op}Response xmlns="${ns}"><${op}Result>` +
    `<returnCode>FAIL_NOTAUTHORIZED</returnCode><transactionState>NOT_AUTHORIZED</transactionState><responseCode>0</responseCode>` +
    `<responseReasonCode>05</responseReasonCode><responseReasonText>Transacción rechazada</responseReasonText></${op}Result></${op}Response></soap:Body></soap:Envelope>`);
}

function payu(m, p, b) {
  const n = ++siguiente;
  const tr = `<transactionResponse><orderId>${n}</orderId><transactionId>${n}</transactionId><state>DECLINED</state>` +
    `<responseCode>ANTIFRAUD_REJECTED</responseCode><authorizationCode></authorizationCode>` +
    `<operationDate>${ahora()}</operationDate></transactionResponse>`;
  if (p.includes('reports-api'))
    return xml(`<reportingResponse><code>SUCCESS</code><result><payload><order><id>${n}</id><status>DECLINED</status><transactions><transaction>` +
      `<id>${n}</id><paymentMethod>VISA</paymentMethod>${tr}</transaction></transactions></order></payload></result></reportingResponse>`);
  if (b.includes('CREATE_TOKEN'))
    return xml('<creditCardTokenResponse><code>ERROR</code><error>La tarjeta fue rechazada</error></creditCardTokenResponse>');
  return xml(`<paymentResponse><code>SUCCESS</code><error></error>${tr}</paymentResponse>`);
}

function wompi(m, p, b) {
  const n = ++siguiente, id = (p.match(/\/transactions\/([^/?]+)/) || [])[1];
  const ref = id ? (wompiTx[id] || '') : q(p, 'reference') || (b.match(/"reference"\s*:\s*"([^"]*)"/) || [])[1] || '';
  if (!id) wompiTx[n] = ref;
  if (p.includes('/merchants/'))
    return json({ data: { id: 1, name: 'Comercio', presigned_acceptance: { acceptance_token: 'acept-' + n, permalink: `http://127.0.0.1:${PORT}/wompi/terminos`, type: 'END_USER_POLICY' } } });
  if (p.includes('/tokens/'))
    return json({ status: 'CREATED', data: { id: 'tok_' + n, status: 'DECLINED', created_at: ahora() } });
  if (p.includes('/payment_sources'))
    return json({ data: { id: n, type: 'CARD', token: 'tok_' + n, status: 'AVAILABLE' } });
  const t = { id: String(n), created_at: ahora(), amount_in_cents: +((b.match(/"amount_in_cents"\s*:\s*(\d+)/) || [])[1] || 0), reference: ref,
    currency: 'COP', payment_method_type: 'CARD', payment_method: { type: 'CARD', extra: { brand: 'VISA', last_four: '0000' } },
    status: 'DECLINED', status_message: 'La transacción fue rechazada' };
  return json({ data: p.includes('?reference=') ? [t] : t, meta: { trace_id: 'traza-' + n } });
}

function datafast(m, p, b) {
  const n = 'DF' + (++siguiente), checkout = (p.match(/\/v1\/checkouts\/([^/?]+)/) || [])[1];
  if (/\/v1\/checkouts\/?$/.test(p.split('?')[0])) {
    checkouts[n] = Object.fromEntries(new URLSearchParams(b));
    return json({ result: { code: '000.200.100', description: 'successfully created checkout' }, buildNumber: 'stand-in', timestamp: ahora(), ndc: n, id: n });
  }
  const c = checkouts[checkout] || {}, propios = {};
  for (const k in c) if (k.startsWith('customParameters[')) propios[k.slice(17, -1)] = c[k];
  return json({ id: n, registrationId: 'REG' + n, paymentType: 'DB', paymentBrand: 'VISA', amount: c.amount || '0.00', currency: c.currency || 'USD',
    descriptor: '', merchantTransactionId: c.merchantTransactionId || '',
    result: { code: '800.100.151', description: 'transaction declined (invalid card)' },
    resultDetails: { AuthCode: '', ReferenceNbr: '', RequestId: n, Response: '05', ExtendedDescription: 'Transaccion rechazada' },
    customer: { givenName: c['customer.givenName'] || '', merchantCustomerId: c['customer.merchantCustomerId'] || '' },
    card: { bin: '400000', last4Digits: '0000', holder: '', expiryMonth: '01', expiryYear: '2030' },
    customParameters: propios, buildNumber: 'stand-in', timestamp: ahora(), ndc: n });
}

function sms(m, p, b) {
  if (p.includes('send.php')) {
    guardar('sms.jsonl', { plataforma: 'masivos', to: q(p, 'to'), text: q(p, 'text'), usuario: q(p, 'username'), fecha: ahora() });
    return ['text/plain', '0: Accepted for delivery'];
  }
  const d = JSON.parse(b || '{}'), results = [];
  for (const msg of d.messages || []) for (const r of msg.recipients || []) {
    guardar('sms.jsonl', { plataforma: 'api', to: r.gsm, text: msg.text, sender: msg.sender, usuario: (d.authentication || {}).username, fecha: ahora() });
    results.push({ status: '0', messageid: String(++siguiente), destination: r.gsm });
  }
  return json({ results });
}

function persona(m, p, b) {
  const cabecera = c => `<soap:Header><ServiceResponseHeader xmlns="urn:ClienteSoapService:v1p1"><statusInfo><codeMajor><codigo>${c}</codigo></codeMajor>` +
    `<descripcion><text>${c}</text></descripcion></statusInfo></ServiceResponseHeader></soap:Header>`;
  const sobre = (c, cuerpo) => xml(`<soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/">${cabecera(c)}<soap:Body>${cuerpo}</soap:Body></soap:Envelope>`);
  const numero = ((b.match(/<(?:\w+:)?dni\b[\s\S]*?<(?:\w+:)?numero>([^<]*)</) || [])[1] || '').trim();
  const archivo = path.join(DIR, 'personas', numero.replace(/[^\w-]/g, '_') + '.xml');
  if (b.includes('guardarPersonaRequest')) {
    const pn = (b.match(/<(?:\w+:)?personaNatural\b[\s\S]*<\/(?:\w+:)?personaNatural>/) || [''])[0];
    fs.writeFileSync(archivo, pn.replace(/<(\/?)\w+:/g, '<$1').replace(/ xmlns(:\w+)?="[^"]*"/g, ''));
    return sobre('SUCCESS', '<guardarPersonaResponse xmlns="urn:ClienteSoapService:v1p1" />');
  }
  const guardada = numero && fs.existsSync(archivo) ? fs.readFileSync(archivo, 'utf8') : '';
  return sobre(guardada ? 'SUCCESS' : 'NOT_FOUND', `<consultarDatosBasicosPersonaResponse xmlns="urn:ClienteSoapService:v1p1">${guardada}</consultarDatosBasicosPersonaResponse>`);
}

const servicios = { placetopay, payu, wompi, datafast, sms, persona };
http.createServer((req, res) => {
  let b = '';
  req.on('data', c => b += c);
  req.on('end', () => {
    const p = req.url, svc = p.split('/')[1], m = req.method;
    try {
      const ch = p.match(/^\/placetopay\/checkout\/(\d+)/);
      if (ch) { // the gateway's payment page: back to the site's return address at once
        const r = sesiones[ch[1]] || {};
        res.writeHead(302, { Location: r.returnUrl || '/' }); res.end(); return;
      }
      if (p.startsWith('/wompi/p/')) { // Wompi's web checkout: the payment is made (and kept) and the buyer goes back with its id
        const n = ++siguiente, vuelta = q(p, 'redirect-url') || '/';
        wompiTx[n] = q(p, 'reference') || '';
        res.writeHead(302, { Location: vuelta + (vuelta.includes('?') ? '&' : '?') + 'id=' + n + '&env=test' }); res.end(); return;
      }
      if (!servicios[svc]) { res.writeHead(404); res.end(); return; }
      if (svc !== 'sms' && svc !== 'persona') guardar('pagos.jsonl', { servicio: svc, metodo: m, ruta: p, cuerpo: b, fecha: ahora() });
      const [tipo, cuerpo] = servicios[svc](m, p, b);
      res.writeHead(200, { 'Content-Type': tipo }); res.end(cuerpo);
    } catch (e) { res.writeHead(500); res.end(String(e)); }
  });
}).listen(PORT, '127.0.0.1', () => console.log(`servicios: http://127.0.0.1:${PORT}/ (${DIR})`));
