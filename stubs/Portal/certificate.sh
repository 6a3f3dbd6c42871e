#!/bin/bash
# For the portal stand-in's HTTPS side (identity token, biometry), called by start.sh. Makes once, with openssl:
# run/tls/portal.crt + portal.key, a self-signed certificate for localhost, trusted for the system and for Mono
# (copied to /usr/local/share/ca-certificates, update-ca-certificates, cert-sync); and run/identity/private_key.pem
# + public_key.pem, the service account's key pair: the portal hands the private key out as the settings'
# BioV3Certificate and checks the token requests' assertions with the public key.
set -euo pipefail
cd "$(dirname "$0")"
mkdir -p run/tls run/identity
SUDO=""; [ "$(id -u)" = 0 ] || SUDO=sudo

if [ ! -f run/tls/portal.crt ] || [ ! -f run/tls/portal.key ]; then
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=localhost" \
        -addext "subjectAltName=DNS:localhost,IP:127.0.0.1" -keyout run/tls/portal.key -out run/tls/portal.crt 2>/dev/null
fi
TRUSTED=/usr/local/share/ca-certificates/cybetro-portal-localhost.crt
if ! cmp -s run/tls/portal.crt "$TRUSTED"; then
    $SUDO cp run/tls/portal.crt "$TRUSTED"
    $SUDO update-ca-certificates >/dev/null 2>&1
    $SUDO cert-sync --quiet /etc/ssl/certs/ca-certificates.crt >/dev/null
fi

if [ ! -f run/identity/private_key.pem ] || [ ! -f run/identity/public_key.pem ]; then
    openssl genpkey -algorithm RSA -pkeyopt rsa_keygen_bits:2048 -out run/identity/private_key.pem 2>/dev/null
    openssl pkey -in run/identity/private_key.pem -pubout -out run/identity/public_key.pem
fi
