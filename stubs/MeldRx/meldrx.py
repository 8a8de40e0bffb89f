#!/usr/bin/env python3
# A stand-in for MeldRx (FHIR): an http.server on 127.0.0.1 answering the calls of 005's FHIRExchanger (MeldRxAction):
# the client-credentials token (POST /connect/token) and, under /api, C-CDA validation and import (a background job
# that reads the document's patient), the job's status, the patients of the imported documents and invites.
# Data is kept in memory per client. Settings: MELRIREL_MELDRX_PORT (18082), MELRIREL_MELDRX_CLIENT_ID (melrirel),
# MELRIREL_MELDRX_CLIENT_SECRET (stand-in), MELRIREL_MELDRX_ORGANIZATION (melrirel-sample).
# FHIRSetting: AuthorizationURL http://127.0.0.1:<port>, MeldRxAPIURL http://127.0.0.1:<port>/api.
import hashlib, hmac, json, os, secrets, threading, time, uuid
import xml.etree.ElementTree as ET
from datetime import datetime
from email import message_from_bytes
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, unquote

V3 = '{urn:hl7-org:v3}'
US_REALM_HEADER = '2.16.840.1.113883.10.20.22.1.1'
lock = threading.Lock()
clients = {}        # client id -> {'jobs': {id: job}, 'patients': {id: patient}, 'invites': {id: invite}}


def setting(name, default):
    return os.environ.get('MELRIREL_MELDRX_' + name, default)


def signed(client):
    # A token is the client id signed with its secret, so it stays good across restarts and ends when the secret changes.
    key = setting('CLIENT_SECRET', 'stand-in').encode()
    return client + '.' + hmac.new(key, client.encode(), hashlib.sha256).hexdigest()


def attribute(parent, tag, name):
    element = parent.find(V3 + tag)
    return element.get(name) if element is not None else None


def read_ccda(data):
    # The document's patient when it is a C-CDA (ClinicalDocument of urn:hl7-org:v3 with the US Realm header).
    try:
        root = ET.fromstring(data)
    except ET.ParseError as e:
        raise ValueError('The file is not XML: %s' % e)
    if root.tag != V3 + 'ClinicalDocument':
        raise ValueError('The file is not an HL7 CDA document (root %s).' % root.tag)
    if US_REALM_HEADER not in [t.get('root') for t in root.findall(V3 + 'templateId')]:
        raise ValueError('The document lacks the C-CDA US Realm header template %s.' % US_REALM_HEADER)
    role = root.find(V3 + 'recordTarget/' + V3 + 'patientRole')
    person = role.find(V3 + 'patient') if role is not None else None
    if person is None:
        raise ValueError('The document has no recordTarget patient.')
    name = person.find(V3 + 'name')
    given = [g.text for g in name.findall(V3 + 'given')] if name is not None else []
    family = name.findtext(V3 + 'family') if name is not None else None
    gender = {'M': 'male', 'F': 'female'}.get(attribute(person, 'administrativeGenderCode', 'code'), 'unknown')
    birth = attribute(person, 'birthTime', 'value') or ''
    ids = [i.get('extension') for i in role.findall(V3 + 'id') if i.get('extension')]
    return {'resourceType': 'Patient', 'identifier': [{'value': i} for i in ids],
            'name': [{'family': family, 'given': given}], 'gender': gender,
            'birthDate': '-'.join(x for x in (birth[0:4], birth[4:6], birth[6:8]) if x) or None}


def run_import(store, job, data):
    time.sleep(0.5)
    with lock:
        job.update(status='Running', percentageComplete=50, modifiedOn=datetime.now().isoformat())
    try:
        patient = read_ccda(data)
        patient['id'] = str(uuid.uuid4())
        result = {'success': True, 'patientId': patient['id'], 'documentReferenceId': str(uuid.uuid4()), 'errorMessages': []}
    except ValueError as e:
        patient, result = None, {'success': False, 'patientId': None, 'documentReferenceId': None, 'errorMessages': [str(e)]}
    time.sleep(0.5)
    with lock:
        if patient:
            store['patients'][patient['id']] = patient
        result.update(importFileType=job['importFileType'], fileName=job['fileName'], downloadUrl=None)
        job.update(status='Completed' if result['success'] else 'Failed', percentageComplete=100, results=[result],
                   errorMessages=result['errorMessages'], modifiedOn=datetime.now().isoformat(),
                   completedOn=datetime.now().isoformat())


class Handler(BaseHTTPRequestHandler):
    def body(self):
        return self.rfile.read(int(self.headers.get('Content-Length') or 0))

    def answer(self, status, value):
        data = json.dumps(value).encode()
        self.send_response(status)
        self.send_header('Content-Type', 'application/json; charset=utf-8')
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def form(self):
        # Fields and files of a multipart/form-data upload: ({name: text}, [(file name, bytes)]).
        message = message_from_bytes(b'Content-Type: ' + self.headers['Content-Type'].encode() + b'\r\n\r\n' + self.body())
        fields, files = {}, []
        for part in message.get_payload() if message.is_multipart() else []:
            if part.get_filename():
                files.append((part.get_filename(), part.get_payload(decode=True)))
            else:
                fields[part.get_param('name', header='content-disposition')] = part.get_payload(decode=True).decode()
        return fields, files

    def client(self):
        auth = self.headers.get('Authorization') or ''
        client = setting('CLIENT_ID', 'melrirel')
        client = client if auth == 'Bearer ' + signed(client) else None
        return clients.setdefault(client, {'jobs': {}, 'patients': {}, 'invites': {}}) if client else None

    def route(self, method):
        path = unquote(self.path.split('?')[0]).strip('/').split('/')
        if method == 'POST' and path == ['connect', 'token']:
            return self.token()
        if path[0] != 'api':
            return self.answer(404, {'message': 'Not found'})
        store = self.client()
        if store is None:
            return self.answer(401, {'message': 'Unauthorized'})
        path = path[1:]
        org = path[1] if path[:1] == ['backgroundjobs'] else path[0] if path[-1:] == ['Patient'] else None
        if len(path) > 1 and org not in (None, setting('ORGANIZATION', 'melrirel-sample')):
            return self.answer(404, {'message': 'Organization not found'})
        with lock:
            if method == 'POST' and path == ['import', 'ccda', 'validate']:
                return self.validate()
            if method == 'POST' and path == ['import', 'ccda']:
                return self.import_ccda(store)
            if method == 'GET' and len(path) == 3 and path[0] == 'backgroundjobs':
                job = store['jobs'].get(path[2])
                return self.answer(200, job) if job else self.answer(404, {'message': 'Job not found'})
            if method == 'GET' and len(path) == 2 and path[1] == 'Patient':
                patients = list(store['patients'].values())
                return self.answer(200, {'resourceType': 'Bundle', 'type': 'searchset', 'total': len(patients),
                                         'entry': [{'resource': p} for p in patients]})
            if method == 'POST' and path == ['invites', 'create']:
                return self.invite(store)
            if method == 'DELETE' and len(path) == 2 and path[0] == 'invites':
                # The 204 comes as the JSON body, which is where MeldRxAction.DeleteInvite reads it.
                return self.answer(200, 204) if store['invites'].pop(path[1], None) else self.answer(404, {'message': 'Invite not found'})
        self.answer(404, {'message': 'Not found'})

    def token(self):
        form = {k: v[0] for k, v in parse_qs(self.body().decode()).items()}
        if form.get('grant_type') != 'client_credentials' or (form.get('client_id'), form.get('client_secret')) != (
                setting('CLIENT_ID', 'melrirel'), setting('CLIENT_SECRET', 'stand-in')):
            return self.answer(401, {'error': 'invalid_client'})
        self.answer(200, {'access_token': signed(form['client_id']), 'token_type': 'Bearer', 'expires_in': 3600, 'scope': form.get('scope')})

    def validate(self):
        fields, files = self.form()
        if len(files) != 1:
            return self.answer(400, 'Upload exactly one file.')
        try:
            read_ccda(files[0][1])
            self.answer(200, 'valid')
        except ValueError as e:
            self.answer(400, str(e))

    def import_ccda(self, store):
        fields, files = self.form()
        if len(files) != 1:
            return self.answer(400, {'message': 'Upload exactly one file.'})
        job = {'id': str(uuid.uuid4()), 'isPatientOnly': fields.get('patientOnly', 'false').lower(),
               'importFileType': 'CCDA', 'importParserType': 'Default', 'generateUniqueIds': False,
               'createdOn': datetime.now().isoformat(), 'modifiedOn': None, 'completedOn': None, 'status': 'Queued',
               'fhirServerId': None, 'userId': None, 'clientId': None, 'message': None,
               'percentageComplete': 0, 'title': 'Import ' + files[0][0], 'description': 'C-CDA import',
               'fileName': files[0][0], 'results': [], 'errorMessages': []}
        store['jobs'][job['id']] = job
        threading.Thread(target=run_import, args=(store, job, files[0][1]), daemon=True).start()
        self.answer(200, dict(job))

    def invite(self, store):
        search = json.loads(self.body() or b'{}').get('accessiblePatientIdentifierSearchStr')
        if not any(search == i['value'] for p in store['patients'].values() for i in p['identifier']):
            return self.answer(404, {'message': 'No patient has the identifier %s' % search})
        invite = {'id': str(uuid.uuid4()), 'code': secrets.token_hex(4).upper(), 'patient': search}
        invite['url'] = 'http://127.0.0.1:%d/invites/%s' % (self.server.server_port, invite['code'])
        store['invites'][invite['id']] = invite
        self.answer(200, invite)

    def do_POST(self):
        self.route('POST')

    def do_GET(self):
        self.route('GET')

    def do_DELETE(self):
        self.route('DELETE')


if __name__ == '__main__':
    server = ThreadingHTTPServer(('127.0.0.1', int(setting('PORT', '18082'))), Handler)
    print('MeldRx stand-in listening on 127.0.0.1:%d' % server.server_port, flush=True)
    server.serve_forever()
