#!/usr/bin/env python3
"""Stand-in for the ProFile server that paperCMD's ProFileWrapper talks to (the real one can't be had).

Usage: profile_server.py PORT STORE CERT KEY [CONFIG]   (listens on 127.0.0.1:PORT, HTTPS with the certificate CERT and its
  private key KEY; CONFIG defaults to config.json beside it)
  GET  /TENANT/documenttypes                                        the document types of CONFIG
  GET  /TENANT/documenttypes/TYPE/fields                            a type's fields
  GET  /TENANT/documenttypes/TYPE/fields/FIELD/characteristics      a field's list of values
  POST /TENANT/documenttypes/TYPE/documents                         multipart: the file and the field values,
       stored as STORE/TENANT/TYPE/N-FILE with N-FILE.fields.json; 201, 404 for an unknown type,
       400 when a required field has no value.
"""
import base64, email.parser, email.policy, json, os, ssl, sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import unquote

port, store, cert, key = int(sys.argv[1]), sys.argv[2], sys.argv[3], sys.argv[4]
config = sys.argv[5] if len(sys.argv) > 5 else os.path.join(os.path.dirname(os.path.abspath(__file__)), "config.json")
with open(config) as f:
    types = {t["name"]: t for t in json.load(f)["documentTypes"]}


def header(links=(), item={}):
    return {"Links": [{"Type": t, "Href": h} for t, h in links], "ReferenceField": item.get("referenceField", False),
            "Required": item.get("required", False), "ReadOnly": item.get("readOnly", False)}


class Handler(BaseHTTPRequestHandler):
    def reply(self, code, body=None):
        data = json.dumps(body).encode() if body is not None else b""
        self.send_response(code)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def route(self):
        parts = [unquote(p) for p in self.path.split("?")[0].strip("/").split("/")]
        if len(parts) < 2 or parts[1] != "documenttypes":
            return None, None, None
        return parts[0], types.get(parts[2]) if len(parts) > 2 else None, parts[3:] if len(parts) > 2 else None

    def do_GET(self):
        tenant, dtype, rest = self.route()
        base = "/%s/documenttypes" % tenant
        if tenant and rest is None:
            return self.reply(200, [{"Name": t["name"], "FriendlyName": t["friendlyName"],
                                     "Header": header([("fields", "%s/%s/fields" % (base, t["name"]))])} for t in types.values()])
        if dtype is None or not rest or rest[0] != "fields":
            return self.reply(404)
        fields = {f["name"]: f for f in dtype["fields"]}
        if len(rest) == 1:
            return self.reply(200, {"Fields": [{"Name": f["name"], "FriendlyName": f["friendlyName"], "ValueType": f["valueType"],
                                                "Header": header([("characteristics", "%s/%s/fields/%s/characteristics" % (base, dtype["name"], f["name"]))]
                                                                 if "values" in f else [], f)} for f in fields.values()]})
        if len(rest) == 3 and rest[2] == "characteristics" and rest[1] in fields:
            return self.reply(200, {"Characteristics": [{"Name": v["name"], "FriendlyName": v["friendlyName"], "ValueType": "String",
                                                         "Header": header()} for v in fields[rest[1]].get("values", [])]})
        self.reply(404)

    def do_POST(self):
        tenant, dtype, rest = self.route()
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        if dtype is None or rest != ["documents"]:
            return self.reply(404)
        message = email.parser.BytesParser(policy=email.policy.HTTP).parsebytes(
            b"Content-Type: " + self.headers["Content-Type"].encode() + b"\r\n\r\n" + body)
        values, name, content = {}, None, None
        for part in message.iter_parts():
            if part.get_filename():
                name, content = os.path.basename(part.get_filename()), part.get_payload(decode=True)
            else:
                values[part.get_param("name", header="content-disposition")] = part.get_payload(decode=True).decode("utf-8")
        if content is None or any(f.get("required") and not values.get(f["name"]) for f in dtype["fields"]):
            return self.reply(400)
        folder = os.path.join(store, tenant, dtype["name"])
        os.makedirs(folder, exist_ok=True)
        target = os.path.join(folder, "%d-%s" % (len(os.listdir(folder)) // 2 + 1, name))
        with open(target, "wb") as f:
            f.write(content)
        auth = self.headers.get("Authorization", "")
        user = base64.b64decode(auth[6:]).decode().split(":")[0] if auth.startswith("Basic ") else ""
        with open(target + ".fields.json", "w") as f:
            json.dump({"user": user, "fields": values}, f, indent=1)
        self.reply(201, {"Name": os.path.basename(target)})


server = ThreadingHTTPServer(("127.0.0.1", port), Handler)
context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
context.load_cert_chain(cert, key)
server.socket = context.wrap_socket(server.socket, server_side=True)
server.serve_forever()
