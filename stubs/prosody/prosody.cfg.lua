-- Prosody as the stand-in Jabber, Facebook chat and Google Talk servers for the messenger's tests.
-- stubs/servers.sh runs it with ISIM_PROSODY_DIR set to the folder for its data, pid and log.
local dir = ENV_ISIM_PROSODY_DIR or "/tmp/isim-servers/prosody"

interfaces = { "127.0.0.1" }
c2s_ports = { 5222 }
data_path = dir .. "/data"
pidfile = dir .. "/prosody.pid"
log = { info = dir .. "/prosody.log" }
certificates = dir -- no TLS: an empty folder keeps prosody from looking for certificates

modules_enabled = { "roster", "saslauth", "vcard" }
modules_disabled = { "s2s", "s2s_auth_certs" }

authentication = "internal_plain"
storage = "internal"
c2s_require_encryption = false
allow_unencrypted_plain_auth = true

VirtualHost "localhost"
VirtualHost "chat.facebook.com"
VirtualHost "gmail.com"
