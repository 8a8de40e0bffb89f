#!/usr/bin/env python3
# A stand-in for CyreVel, the billing service: an http.server on 127.0.0.1 answering the calls of 010's CyreVel classes:
# POST /oauth/token (Basic client credentials), POST /api/charge/saveChargeAPI (an HL7 charge, whose PID patient it
# keeps), POST /api/patient/getPatient (a kept patient) and GET /sso/<page> (a plain HTML page naming what was asked).
# Data is kept in memory per account. Settings: MELRIREL_CYREVEL_PORT (18083), MELRIREL_CYREVEL_CLIENT_ID (melrirel),
# MELRIREL_CYREVEL_CLIENT_SECRET (stand-in), MELRIREL_CYREVEL_ACCOUNT_ID (lakeside): the one account of that client.
import base64, hashlib, hmac, html, json, os, threading, uuid
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

lock = threading.Lock()
patients = {}       # (account, patientId) -> patient
charges = []        # kept charges


def setting(name, default):
    return os.environ.get('MELRIREL_CYREVEL_' + name, default)


def signed(client):
    # A token is the client id signed with its secret, so it stays good across restarts and ends when the secret changes.
    key = setting('CLIENT_SECRET', 'stand-in').encode()
    return client + '.' + hmac.new(key, client.encode(), hashlib.sha256).hexdigest()


def hl7_segments(text):
    # The segments of an HL7 v2 message, each a list of its fields (split on MSH-1's separator).
    text = text.replace('\r\n', '\r').replace('\n', '\r')
    if not text.startswith('MSH') or len(text) < 4:
        return []
    return [line.split(text[3]) for line in text.split('\r') if line.strip()]


def field(fields, index, component=0):
    value = fields[index] if len(fields) > index else ''
    parts = value.split('^')
    return parts[component] if len(parts) > component else ''


class Handler(BaseHTTPRequestHandler):
    def answer(self, status, body, content_type='application/json; charset=utf-8'):
        data = (body if isinstance(body, str) else json.dumps(body)).encode()
        self.send_response(status)
        self.send_header('Content-Type', content_type)
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def body(self):
        return self.rfile.read(int(self.headers.get('Content-Length') or 0)).decode('utf-8')

    def authorized(self):
        auth = self.headers.get('Authorization') or ''
        if auth == 'Bearer ' + signed(setting('CLIENT_ID', 'melrirel')):
            return True
        self.answer(401, {'error': 'invalid_token', 'error_description': 'Full authentication is required'})
        return False

    def do_POST(self):
        path = urlsplit(self.path).path.strip('/')
        if path == 'oauth/token':
            return self.token()
        if not self.authorized():
            return
        account = self.headers.get('accountId')
        if account != setting('ACCOUNT_ID', 'lakeside'):
            return self.answer(200, {'success': False, 'responseCode': '4001', 'responseMsg': None,
                                     'error': 'practiceId is invalid', 'error_description': 'Unknown account %s' % account})
        with lock:
            if path == 'api/charge/saveChargeAPI':
                return self.save_charge(account)
            if path == 'api/patient/getPatient':
                return self.get_patient(account)
        self.answer(404, {'error': 'not_found'})

    def token(self):
        auth = self.headers.get('Authorization') or ''
        try:
            client, secret = base64.b64decode(auth[6:]).decode().split(':', 1) if auth.startswith('Basic ') else ('', '')
        except ValueError:
            client, secret = '', ''
        if (client, secret) != (setting('CLIENT_ID', 'melrirel'), setting('CLIENT_SECRET', 'stand-in')):
            return self.answer(401, {'error': 'invalid_client', 'error_description': 'Bad client credentials'})
        form = {k: v[0] for k, v in parse_qs(self.body()).items()}
        self.answer(200, {'access_token': signed(client), 'token_type': 'bearer', 'expires_in': 3600, 'scope': form.get('scope'),
                          'partnerId': client, 'account': [setting('ACCOUNT_ID', 'lakeside')],
                          'processEngine': 'stand-in', 'jti': str(uuid.uuid4())})

    def save_charge(self, account):
        text = self.body()
        segments = hl7_segments(text)
        pid = next((s for s in segments if s[0] == 'PID'), None)
        ft1 = [s for s in segments if s[0] == 'FT1']
        if not pid or not field(pid, 3) or not ft1:
            return self.answer(200, {'success': False, 'responseCode': '4002', 'responseMsg': 'message is empty or invalid',
                                     'accountNum': account})
        mrn = field(pid, 3)
        patient = patients.get((account, mrn)) or {'patientId': 'PS%05d' % (len(patients) + 1), 'MRN': mrn,
                                                   'PCREF': field(pid, 18) or mrn}
        patient.update(lastName=field(pid, 5), firstName=field(pid, 5, 1), birthDate=field(pid, 7))
        patients[(account, mrn)] = patient
        charge = {'transactionId': str(uuid.uuid4()), 'account': account, 'patientId': mrn,
                  'procedures': [field(s, 25) for s in ft1], 'hl7': text}
        charges.append(charge)
        self.answer(200, {'success': True, 'responseCode': '2000', 'responseMsg': 'message is consumed.',
                          'accountNum': account, 'transactionId': charge['transactionId']})

    def get_patient(self, account):
        wanted = json.loads(self.body() or '{}').get('patientId')
        patient = next((p for (a, _), p in patients.items() if a == account and wanted in (p['patientId'], p['MRN'], p['PCREF'])), None)
        if patient is None:
            return self.answer(200, {'success': False, 'responseCode': '4004', 'accountNum': account,
                                     'responseMsg': {'error': 'Patient %s not found' % wanted}})
        self.answer(200, {'success': True, 'responseCode': '2000', 'accountNum': account,
                          'transactionId': str(uuid.uuid4()),
                          'responseMsg': {'patient': {k: patient[k] for k in ('PCREF', 'patientId', 'MRN')}}})

    def do_GET(self):
        url = urlsplit(self.path)
        if not url.path.startswith('/sso/') or not self.authorized():
            return None if url.path.startswith('/sso/') else self.answer(404, {'error': 'not_found'})
        query = {k: v[0] for k, v in parse_qs(url.query).items()}
        rows = ''.join('<tr><th>%s</th><td>%s</td></tr>' % (html.escape(k), html.escape(v)) for k, v in query.items())
        patient = next((p for (a, _), p in patients.items() if a == query.get('accountId')
                        and query.get('patientId') in (p['patientId'], p['MRN'], p['PCREF'])), None)
        if patient:
            rows += '<tr><th>patient</th><td>%s</td></tr>' % html.escape('%(lastName)s, %(firstName)s' % patient)
        page = url.path[5:]
        self.answer(200, '<html><head><title>CyreVel %s</title></head><body><h1>CyreVel: %s</h1><table>%s</table>'
                         '</body></html>' % (html.escape(page), html.escape(page), rows), 'text/html; charset=utf-8')


if __name__ == '__main__':
    server = ThreadingHTTPServer(('127.0.0.1', int(setting('PORT', '18083'))), Handler)
    print('CyreVel stand-in listening on 127.0.0.1:%d' % server.server_port, flush=True)
    server.serve_forever()
