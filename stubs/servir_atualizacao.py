# Stand-in for the program's update server (updates.example): serves this folder, with the feed
# _AtualizaHabitacao/Atualizacao.xml, over HTTPS on 127.0.0.1:443, with the certificate for
# updates.example that 002_TorneLio/db/setup.sh makes and has this machine trust.
import functools
import http.server
import os
import ssl

pasta = os.path.dirname(os.path.abspath(__file__))
servidor = http.server.ThreadingHTTPServer(("127.0.0.1", 443), functools.partial(http.server.SimpleHTTPRequestHandler, directory=pasta))
contexto = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
contexto.load_cert_chain("/usr/local/share/ca-certificates/updates.example.crt", "/etc/ssl/private/updates.example.key")
servidor.socket = contexto.wrap_socket(servidor.socket, server_side=True)
servidor.serve_forever()
