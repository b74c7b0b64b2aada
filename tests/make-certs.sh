#!/bin/bash
# Makes the test certificates and puts the signer (with its key) and its CA into Mono's store.
# A CA, a signer whose certificate names the trust services' stand-in (stubs/trust-services.py)
# for OCSP, timestamps and the CRL, an offline signer whose OCSP responder is down, a TSA certificate, and what `openssl ca`/`ts`/`ocsp` need.
# Usage: tests/make-certs.sh [DIR]   (default tests/certs; port: TRUST_SERVICES_PORT, default 18080)
set -e
DIR=$(mkdir -p "${1:-$(dirname "$0")/certs}" && cd "${1:-$(dirname "$0")/certs}" && pwd)
URL=http://127.0.0.1:${TRUST_SERVICES_PORT:-18080}
# Nothing listens here: the offline signer's responder cannot be reached.
DOWN=http://127.0.0.1:$((${TRUST_SERVICES_PORT:-18080} + 1))
PASS=teste
cd "$DIR"
rm -f index.txt* serial* crlnumber*
touch index.txt; echo 01 > serial; echo 01 > crlnumber; echo 01 > tsaserial
cat > openssl.cnf <<CNF
[ ca ]
default_ca = ca_test
[ ca_test ]
dir = $DIR
database = \$dir/index.txt
new_certs_dir = \$dir
serial = \$dir/serial
crlnumber = \$dir/crlnumber
certificate = \$dir/ca.crt
private_key = \$dir/ca.key
default_md = sha256
default_days = 3650
default_crl_days = 3650
policy = policy_any
unique_subject = no
[ policy_any ]
commonName = supplied
[ signer ]
keyUsage = critical,digitalSignature,nonRepudiation
authorityInfoAccess = OCSP;URI:$URL/ocsp,1.3.6.1.5.5.7.48.0.3;URI:$URL/tsa
crlDistributionPoints = URI:$URL/ca.crl
[ offline ]
keyUsage = critical,digitalSignature,nonRepudiation
authorityInfoAccess = OCSP;URI:$DOWN/ocsp
[ tsa_cert ]
extendedKeyUsage = critical,timeStamping
[ tsa ]
default_tsa = tsa_test
[ tsa_test ]
dir = $DIR
serial = \$dir/tsaserial
signer_cert = \$dir/tsa.crt
certs = \$dir/tsa-chain.crt
signer_key = \$dir/tsa.key
signer_digest = sha256
default_policy = 1.2.3.4.1
digests = sha1, sha256
accuracy = secs:1
ess_cert_id_alg = sha1
CNF
# A CA name of its own each run, so that a store holding earlier runs' CAs still builds this chain.
# A 4096-bit CA and a TSA that sends its chain, as real ones do: a timestamped adbe.pkcs7.sha1
# signature with its OCSP answer then outgrows 6000 bytes.
openssl req -x509 -newkey rsa:4096 -nodes -keyout ca.key -out ca.crt -days 3650 -subj "/CN=ixdeDor Teste CA $(date +%s%N)" 2>/dev/null
# Mono's store hands a key to BoringSSL with D padded to the modulus' length and P, Q, DP, DQ and
# InverseQ to half of it; where that leaves a 00 before a byte under 80 the key is dropped. Such
# keys (about 1 in 30) are made again.
full_length() {
  openssl rsa -in $1 -text -noout | awk '/^[a-zA-Z]/{n=$1} /^ /{c[n]+=gsub(/[0-9a-f][0-9a-f]/,"")}
    END{exit !(c["privateExponent:"]>=256 && c["prime1:"]>=128 && c["prime2:"]>=128 &&
               c["exponent1:"]>=128 && c["exponent2:"]>=128 && c["coefficient:"]>=128)}'
}
for NAME in signer offline tsa; do
  until openssl genrsa -out $NAME.key 2048 2>/dev/null && full_length $NAME.key; do :; done
  openssl req -new -key $NAME.key -out $NAME.csr -subj "/CN=ixdeDor Teste ${NAME^}" 2>/dev/null
done
openssl ca -batch -notext -config openssl.cnf -extensions signer -in signer.csr -out signer.crt 2>/dev/null
openssl ca -batch -notext -config openssl.cnf -extensions offline -in offline.csr -out offline.crt 2>/dev/null
openssl ca -batch -notext -config openssl.cnf -extensions tsa_cert -in tsa.csr -out tsa.crt 2>/dev/null
cat tsa.crt ca.crt > tsa-chain.crt
openssl ca -gencrl -config openssl.cnf -out ca.pem.crl 2>/dev/null
openssl crl -in ca.pem.crl -outform DER -out ca.crl
certmgr -add -c Trust ca.crt >/dev/null
for NAME in signer offline; do
  openssl pkcs12 -export -in $NAME.crt -inkey $NAME.key -out $NAME.pfx -passout pass:$PASS \
    -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1
  certmgr -add -c My $NAME.crt >/dev/null
  certmgr -importKey -c -p $PASS My $NAME.pfx >/dev/null
done
echo "certificates in $DIR; signer and offline signer in Mono's store My"
