#!/usr/bin/env python3
# A stand-in for the Updox API (direct messages, patient portal, video calls, webhooks): an http.server on 127.0.0.1
# answering POST /io/<Method> with JSON as 005's UpdoxDataExchanger writes and reads it; state is kept in memory.
# Settings: MELRIREL_UPDOX_PORT (18081), MELRIREL_UPDOX_APPLICATION_ID (melrirel), MELRIREL_UPDOX_APPLICATION_PASSWORD
# (stand-in). A direct address belongs to the account named by the first label of its domain
# (drlee@lakeside.direct.example is user drlee of account lakeside). Video calls and failed webhook deliveries arise on
# Updox's side and no call of the code makes one, so the stand-in holds none and answers those look-ups with not found.
import json, os, re, threading
from datetime import datetime
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

ADDRESS = re.compile(r'^[A-Za-z0-9._%+-]+@([A-Za-z0-9-]+)(\.[A-Za-z0-9-]+)+$')
lock = threading.Lock()
messages = {}       # id -> message
portal = {}         # (account, patientId) -> {'patient': {...}, 'messages': [...]}
webhooks = {}       # (account, eventId) -> webhook
calls = {}          # (account, callId) -> call details with 'attachments': {id: attachment}
failures = {}       # (account, failure id) -> webhook delivery that failed
counter = [0]


def now():
    return datetime.now().strftime('%Y-%m-%d %H:%M:%S')


def next_id():
    counter[0] += 1
    return counter[0]


def fail(code, text):
    return {'successful': False, 'responseCode': code, 'responseMessage': text}


def ok(**values):
    return dict({'successful': True, 'responseCode': 2000, 'responseMessage': 'OK'}, **values)


def check_address(address):
    match = ADDRESS.match(address or '')
    return match.group(1) if match else None


def direct_message_send(auth, req):
    sent, invalid = [], []
    for address in req.get('to') or []:
        owner = check_address(address)
        if owner is None:
            invalid.append({'recipient': address, 'directAddress': address, 'reason': 'not a direct address'})
            continue
        message = {'messageId': next_id(), 'account': owner, 'user': address.split('@')[0], 'read': False,
                   'type': 'direct', 'subject': req.get('subject'), 'textMessage': req.get('textMessage'),
                   'htmlMessage': req.get('htmlMessage'), 'attachments': req.get('attachments') or [],
                   'received': now(), 'to': {'recipient': address, 'directAddress': address},
                   'from': {'name': auth.get('userId') or auth['accountId'], 'practice': auth['accountId']}}
        messages[message['messageId']] = message
        sent.append({'recipient': address, 'directAddress': address, 'messageId': message['messageId'], 'success': True})
    if not sent:
        return dict(fail(4002, 'No valid recipient.'), invalidAddresses=invalid)
    return ok(messages=sent, invalidAddresses=invalid)


def direct_address_validate(auth, req):
    address = req.get('recipient')
    valid = check_address(address) is not None
    return ok(recipient=address, directAddress=address, validDirectAddress=valid,
              reason=None if valid else 'not a direct address')


def message_fetch_for_account(auth, req):
    since = req.get('dateSince') or ''
    found = [m for m in messages.values() if m['account'] == auth['accountId'] and m['received'] >= since
             and m['messageId'] > (req.get('messageIdSince') or 0) and not (req.get('countUnreadOnly') and m['read'])]
    users = {}
    for m in sorted(found, key=lambda m: m['messageId']):
        users.setdefault(m['user'], []).append(m['messageId'])
    return ok(fetchList=[{'userId': u, 'messageCount': len(ids), 'messageList': ids} for u, ids in users.items()],
              countTotal=len(found))


def own_message(auth, req):
    message = messages.get(req.get('messageId'))
    return message if message and message['account'] == auth['accountId'] else None


def message_retrieve(auth, req):
    m = own_message(auth, req)
    if m is None:
        return fail(4004, 'Message not found.')
    return ok(**{k: m[k] for k in ('messageId', 'type', 'subject', 'textMessage', 'htmlMessage', 'received', 'from',
                                   'to', 'attachments')})


def message_mark(auth, req):
    m = own_message(auth, req)
    if m is None:
        return fail(4004, 'Message not found.')
    m['read'] = bool(req.get('read'))
    return ok(messageId=m['messageId'], read=m['read'])


def portal_send_message(auth, req):
    if not req.get('patientId'):
        return fail(4003, 'patientId is required.')
    account = portal.setdefault((auth['accountId'], req['patientId']), {'messages': []})
    account['patient'] = {k: v for k, v in req.items() if k.startswith('patient')}
    action = next_id()
    account['messages'].append({'actionId': action, 'subject': req.get('subject'), 'message': req.get('message'),
                                'attachments': req.get('attachments') or [], 'sent': now()})
    return ok(recipient='patientId:' + req['patientId'], actionId=action, results=len(account['messages']))


def retrieve_call_details(auth, req):
    call = calls.get((auth['accountId'], req.get('callId')))
    if call is None:
        return fail(4004, 'Call not found.')
    return ok(details={k: v for k, v in call.items() if k != 'attachments'})


def retrieve_call_summary_attachment(auth, req):
    attachment = calls.get((auth['accountId'], req.get('callId')), {}).get('attachments', {}).get(req.get('attachmentId'))
    if attachment is None:
        return fail(4004, 'Attachment not found.')
    return ok(**attachment)


def webhook_save(auth, req):
    if not req.get('eventId') or not req.get('url'):
        return fail(4003, 'eventId and url are required.')
    key = (auth['accountId'], req['eventId'])
    hook = webhooks.get(key) or {'eventId': req['eventId'], 'added_date': now()}
    hook.update(url=req['url'], active=bool(req.get('active')), modified_date=now())
    webhooks[key] = hook
    return ok(webhook=hook)


def webhook_failures_get(auth, req):
    ids = sorted(i for (account, i) in failures if account == auth['accountId'])
    start, count = req.get('start') or 0, req.get('count') or 500
    return ok(failures=ids[start:start + count], moreResultsAvailable=len(ids) > start + count)


def webhook_retry(auth, req):
    validity = {}
    for i in req.get('failures') or []:
        validity[str(i)] = 'true' if failures.pop((auth['accountId'], i), None) else 'false'  # read as text by the code
    return ok(validity=validity)


METHODS = {'DirectMessageSend': direct_message_send, 'DirectAddressValidate': direct_address_validate,
           'MessageFetchForAccount': message_fetch_for_account, 'MessageRetrieve': message_retrieve,
           'MessageMark': message_mark, 'PortalSendMessage': portal_send_message,
           'RetrieveCallDetails': retrieve_call_details, 'RetrieveCallSummaryAttachment': retrieve_call_summary_attachment,
           'WebHookSave': webhook_save, 'WebHookFailuresGet': webhook_failures_get, 'WebHookRetry': webhook_retry}


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        method = self.path.rstrip('/').rsplit('/io/', 1)[-1]
        if '/io/' not in self.path or method not in METHODS:
            return self.answer(404, fail(4040, 'Unknown method.'))
        try:
            req = json.loads(self.rfile.read(int(self.headers.get('Content-Length') or 0)) or b'{}')
        except ValueError:
            return self.answer(400, fail(4000, 'The request is not JSON.'))
        auth = req.get('auth') or {}
        if (auth.get('applicationId'), auth.get('applicationPassword')) != (
                os.environ.get('MELRIREL_UPDOX_APPLICATION_ID', 'melrirel'),
                os.environ.get('MELRIREL_UPDOX_APPLICATION_PASSWORD', 'stand-in')):
            return self.answer(200, fail(4010, 'Application authentication failed.'))
        if not auth.get('accountId'):
            return self.answer(200, fail(4011, 'accountId is required.'))
        with lock:
            self.answer(200, METHODS[method](auth, req))

    def answer(self, status, body):
        data = json.dumps(body).encode()
        self.send_response(status)
        self.send_header('Content-Type', 'application/json; charset=utf-8')
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)


if __name__ == '__main__':
    server = ThreadingHTTPServer(('127.0.0.1', int(os.environ.get('MELRIREL_UPDOX_PORT', '18081'))), Handler)
    print('Updox stand-in listening on 127.0.0.1:%d' % server.server_port, flush=True)
    server.serve_forever()
