#!/usr/bin/env python3
# Stand-in for DrFirst's Rcopia engine: an HTTP server on 127.0.0.1 (port MELRIREL_RCOPIA_PORT, 15250) that takes the
# RCExtRequest XML the DrFirst exchange (005) posts and answers with an RCExtResponse. It keeps the vendor accounts, the
# patients sent to it and each patient's allergies, medications, problems, prescriptions and reviews in a JSON store
# ($MELRIREL_RCOPIA_DATA/store.json, /tmp/melrirel-rcopia); a prescriber's entries reach that store through this file's
# commands:
#   rcopia.py                                    serve
#   rcopia.py vendor NAME PASSWORD               the vendor account requests must name
#   rcopia.py add KIND EXTERNALID FIELD=VALUE..  an entry for a sent patient (KIND: allergy, medication, problem,
#                                                prescription, review; FIELD as in the record's XML, e.g. Allergen.Name)
#   rcopia.py delete KIND RCOPIAID               marks an entry deleted
# Commands: send_patient (a patient gets an RcopiaID and Status created or updated, or Status error with an Error),
# update_allergy, update_medication, update_problem, update_prescription, update_review (the entries changed since the
# request's LastUpdateDate, and a new LastUpdateDate). A wrong vendor name or password is answered with an Error.
import fcntl, json, os, sys, time
import xml.etree.ElementTree as ET
from datetime import datetime
from http.server import BaseHTTPRequestHandler, HTTPServer

DATA = os.environ.get("MELRIREL_RCOPIA_DATA", "/tmp/melrirel-rcopia")
STORE = os.path.join(DATA, "store.json")
DATE_TIME, DATE = "%m/%d/%Y %H:%M:%S", "%m/%d/%Y"
SIG = ["Sig.Drug.RcopiaID", "Sig.Drug.NDCID", "Sig.Drug.RxnormID", "Sig.Drug.BrandName", "Sig.Drug.GenericName",
       "Sig.Drug.Strength", "Sig.Drug.Form", "Sig.Drug.Route", "Sig.Dose", "Sig.DoseUnit", "Sig.Route", "Sig.DoseTiming",
       "Sig.DoseOther", "Sig.Duration", "Sig.Quantity", "Sig.QuantityUnit", "Sig.Refills", "Sig.OtherNotes",
       "StartDate", "StopDate", "StopReason", "Comments"]
# Per kind: the record's fields in the order of its XML, the field that names what it is, the list and item elements.
KINDS = {
    "allergy": (["Allergen.RcopiaID", "Allergen.Name", "Allergen.NDCID", "Allergen.ConceptID", "Allergen.ConceptType",
                 "Reaction", "OnsetDate"], "Allergen.Name", "update_allergy", "AllergyList", "Allergy"),
    "medication": (SIG, "Sig.Drug.BrandName|Sig.Drug.GenericName", "update_medication", "MedicationList", "Medication"),
    "prescription": (SIG + ["CreatedDate"], "Sig.Drug.BrandName|Sig.Drug.GenericName", "update_prescription",
                     "PrescriptionList", "Prescription"),
    "problem": (["Code", "Description", "OnsetDate", "ResolvedDate"], "Code|Description", "update_problem",
                "ProblemList", "Problem"),
    "review": (["Type", "ReviewDate", "Reviewer.FirstName", "Reviewer.LastName"], "Type", "update_review", None, None),
}
PATIENT_FIELDS = ["FirstName", "MiddleName", "LastName", "DOB", "Sex", "SSN", "HomePhone", "WorkPhone", "CellPhone",
                  "Address1", "Address2", "City", "Zip"]


class Store:
    """The store file, locked while one request or command reads and changes it."""

    def __enter__(self):
        os.makedirs(DATA, exist_ok=True)
        self.lock = open(STORE + ".lock", "w")
        fcntl.flock(self.lock, fcntl.LOCK_EX)
        if os.path.exists(STORE):
            with open(STORE) as f:
                self.data = json.load(f)
        else:
            self.data = {"next_id": 1000001, "vendors": {}, "patients": {}, "entries": [], "names": {}}
        return self

    def __exit__(self, *exc):
        if exc[0] is None:
            with open(STORE + ".tmp", "w") as f:
                json.dump(self.data, f, indent=1)
            os.replace(STORE + ".tmp", STORE)
        self.lock.close()

    def new_id(self):
        self.data["next_id"] += 1
        return str(self.data["next_id"] - 1)

    # One Rcopia ID per drug or allergen name.
    def name_id(self, kind, name):
        key = kind + ":" + name.lower()
        if key not in self.data["names"]:
            self.data["names"][key] = self.new_id()
        return self.data["names"][key]


def text(parent, path):
    node = parent.find(path) if parent is not None else None
    return node.text.strip() if node is not None and node.text else ""


def add(parent, path, value):
    """Adds the element path (dotted) under parent, reusing elements already there; empty values are left out."""
    if value in (None, ""):
        return
    node = parent
    for name in path.split("."):
        child = node.find(name)
        node = child if child is not None else ET.SubElement(node, name)
    node.text = str(value)


def parse_date(value, formats=(DATE_TIME, DATE)):
    for f in formats:
        try:
            return datetime.strptime(value, f)
        except ValueError:
            pass
    return None


def patient_element(parent, patient):
    node = ET.SubElement(parent, "Patient")
    add(node, "RcopiaID", patient["RcopiaID"])
    add(node, "ExternalID", patient.get("ExternalID"))


def send_patient(store, request, response):
    patients = store.data["patients"]
    result = ET.SubElement(response, "PatientList")
    for sent in request.findall("PatientList/Patient"):
        answer = ET.SubElement(result, "Patient")
        rcopia_id, external_id = text(sent, "RcopiaID"), text(sent, "ExternalID")
        dob = parse_date(text(sent, "DOB"), (DATE,))
        error = ("unknown RcopiaID " + rcopia_id if rcopia_id and rcopia_id not in patients else
                 "first and last name are required" if not text(sent, "FirstName") or not text(sent, "LastName") else
                 "DOB must be a past date (MM/dd/yyyy)" if dob is None or dob > datetime.now() else
                 "Sex must be m, f or u" if text(sent, "Sex").lower() not in ("m", "f", "u") else None)
        if error:
            add(answer, "RcopiaID", rcopia_id)
            for f in ("ExternalID", "FirstName", "LastName"):
                add(answer, f, text(sent, f))
            add(answer, "Status", "error")
            add(answer, "Error.Number", "120")
            add(answer, "Error.Text", error)
            continue
        if not rcopia_id:
            rcopia_id = next((k for k, p in patients.items() if external_id and p.get("ExternalID") == external_id), "")
        status = "updated" if rcopia_id else "created"
        rcopia_id = rcopia_id or store.new_id()
        patients[rcopia_id] = dict({f: text(sent, f) for f in PATIENT_FIELDS}, RcopiaID=rcopia_id, ExternalID=external_id,
                                   Deleted=text(sent, "Deleted") or "n")
        add(answer, "RcopiaID", rcopia_id)
        add(answer, "ExternalID", external_id)
        add(answer, "Status", status)


def changed_entries(store, kind, request):
    """The entries of kind changed in [since, until): until is the current whole second, or the next one (waited
    for) when an entry was changed within the current second, so no entry is given twice or missed."""
    since = parse_date(text(request, "LastUpdateDate"))
    since = since.timestamp() if since else 0
    now = time.time()
    until = int(now)
    if any(e["changed"] >= until for e in store.data["entries"]):
        time.sleep(until + 1 - now)
        until += 1
    patient_id = text(request, "Patient/ExternalID")
    return [e for e in store.data["entries"] if e["kind"] == kind and since <= e["changed"] < until and
            (not patient_id or store.data["patients"][e["patient"]].get("ExternalID") == patient_id)], until


def update(store, kind, request, response):
    fields, _, _, list_name, item_name = KINDS[kind]
    entries, until = changed_entries(store, kind, request)
    add(response, "LastUpdateDate", datetime.fromtimestamp(until).strftime(DATE_TIME))
    if kind == "review":
        result = ET.SubElement(response, "PatientReviewStatusList")
        for rcopia_id in sorted({e["patient"] for e in entries}):
            status = ET.SubElement(result, "PatientReviewStatus")
            patient_element(status, store.data["patients"][rcopia_id])
            for e in (e for e in entries if e["patient"] == rcopia_id):
                name = e["fields"]["Type"].capitalize() + "ReviewStatus"
                reviews = status.find(name + "/ReviewList")
                if reviews is None:
                    reviews = ET.SubElement(ET.SubElement(status, name), "ReviewList")
                review = ET.SubElement(reviews, "Review")
                for f in fields[1:]:
                    add(review, f, e["fields"].get(f))
        return
    result = ET.SubElement(response, list_name)
    for e in entries:
        item = ET.SubElement(result, item_name)
        add(item, "RcopiaID", e["RcopiaID"])
        add(item, "Deleted", e["Deleted"])
        patient_element(item, store.data["patients"][e["patient"]])
        for f in fields:
            add(item, f, e["fields"].get(f))


def handle(body):
    response = ET.Element("RCExtResponse", version="2.19")
    add(response, "ServerName", "rcopia-stand-in")
    try:
        request = ET.fromstring(body)
    except ET.ParseError as e:
        return error(response, "100", "The request is not XML: " + str(e))
    with Store() as store:
        vendor = text(request, "Caller/VendorName")
        if not vendor or store.data["vendors"].get(vendor) != text(request, "Caller/VendorPassword"):
            return error(response, "101", "Wrong vendor name or password.")
        command = text(request, "Request/Command")
        answer = ET.SubElement(response, "Response")
        if command == "send_patient":
            send_patient(store, request.find("Request"), answer)
        elif command in (k[2] for k in KINDS.values()):
            update(store, next(k for k, v in KINDS.items() if v[2] == command), request.find("Request"), answer)
        else:
            response.remove(answer)
            return error(response, "102", "Unknown command " + command)
    return ET.tostring(response, encoding="unicode")


def error(response, code, message):
    add(response, "Error.Code", code)
    add(response, "Error.Text", message)
    return ET.tostring(response, encoding="unicode")


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length") or 0)).decode("utf-8")
        answer = handle(body).encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(answer)))
        self.end_headers()
        self.wfile.write(answer)


def command(args):
    with Store() as store:
        if args[0] == "vendor" and len(args) == 3:
            store.data["vendors"][args[1]] = args[2]
            return "vendor " + args[1]
        if args[0] == "add" and len(args) >= 3 and args[1] in KINDS:
            fields, names, _, _, _ = KINDS[args[1]]
            patient = next((p for p in store.data["patients"].values() if p.get("ExternalID") == args[2]), None)
            if patient is None:
                sys.exit("no patient with ExternalID " + args[2] + " was sent to the engine")
            values = dict(a.split("=", 1) for a in args[3:])
            unknown = set(values) - set(fields)
            if unknown or not any(values.get(n) for n in names.split("|")) or \
                    args[1] == "review" and values["Type"] not in ("allergy", "medication", "problem"):
                sys.exit("fields: " + ", ".join(fields) + " (" + names.replace("|", " or ") + " required)")
            if args[1] == "allergy":
                values["Allergen.RcopiaID"] = store.name_id("allergen", values["Allergen.Name"])
            if args[1] in ("medication", "prescription"):
                values["Sig.Drug.RcopiaID"] = store.name_id("drug", values.get("Sig.Drug.BrandName") or values["Sig.Drug.GenericName"])
            entry = {"kind": args[1], "RcopiaID": store.new_id(), "patient": patient["RcopiaID"], "Deleted": "n",
                     "fields": values, "changed": time.time()}
            store.data["entries"].append(entry)
            return args[1] + " " + entry["RcopiaID"]
        if args[0] == "delete" and len(args) == 3:
            entry = next((e for e in store.data["entries"] if e["kind"] == args[1] and e["RcopiaID"] == args[2]), None)
            if entry is None:
                sys.exit("no " + args[1] + " " + args[2])
            entry.update(Deleted="y", changed=time.time())
            return "deleted " + args[1] + " " + args[2]
    sys.exit("usage: rcopia.py [vendor NAME PASSWORD | add KIND EXTERNALID FIELD=VALUE... | delete KIND RCOPIAID]")


if __name__ == "__main__":
    if len(sys.argv) > 1:
        print(command(sys.argv[1:]))
    else:
        port = int(os.environ.get("MELRIREL_RCOPIA_PORT", "15250"))
        server = HTTPServer(("127.0.0.1", port), Handler)
        print("Rcopia stand-in listening on 127.0.0.1:%d, store %s" % (port, STORE), flush=True)
        server.serve_forever()
