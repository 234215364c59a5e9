#!/bin/sh
# Part of the outside-site stand-in (stubs/web/sites.py), for this machine only: makes, once, a local CA
# and the certificate that the stand-in shows for the fixed host names, and tells Mono to trust that CA
# (cert-sync --user). The keys stay in stubs/web/certs/, which git ignores.
#   sh stubs/web/make-ca.sh
dir="$(dirname "$0")/certs"
hosts="www.plate-practice.example www.alltobid.com paimai.alltobid.com repaimai.alltobid.com testh5.alltobid.com msedgedriver.azureedge.net"
if [ ! -f "$dir/site.pem" ]; then
    mkdir -p "$dir"
    # each new CA gets its own subject: one whose subject is already in Mono's store is not added again
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=HpEdge stand-in CA $(date +%s)" \
        -keyout "$dir/ca.key" -out "$dir/ca.pem" 2>/dev/null
    openssl req -newkey rsa:2048 -nodes -subj "/CN=stand-in sites" -keyout "$dir/site.key" -out "$dir/site.csr" 2>/dev/null
    printf 'subjectAltName=%s\n' "$(printf 'DNS:%s,' $hosts | sed 's/,$//')" > "$dir/site.ext"
    openssl x509 -req -in "$dir/site.csr" -CA "$dir/ca.pem" -CAkey "$dir/ca.key" -CAcreateserial -days 3650 \
        -extfile "$dir/site.ext" -out "$dir/site.pem" 2>/dev/null
fi
cert-sync --user "$dir/ca.pem" >/dev/null
