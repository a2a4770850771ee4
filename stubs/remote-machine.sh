#!/usr/bin/env bash
# Stand-in for the remote Linux machine: Debian's OpenSSH server with gcc, g++ and make, listening
# on the loopback address, port 22, with password login and an account made for LinuxStudio
# (user lsdev, password lsdev-pass). A second run does no harm.
set -e
need=""
for p in openssh-server gcc g++ make; do
    dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"
done
if [ -n "$need" ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need >/dev/null
fi
id lsdev >/dev/null 2>&1 || useradd -m -s /bin/bash lsdev
echo 'lsdev:lsdev-pass' | chpasswd
mkdir -p /run/sshd
ssh-keygen -A >/dev/null
if ! (exec 3<>/dev/tcp/localhost/22) 2>/dev/null; then
    /usr/sbin/sshd -o ListenAddress=localhost -o Port=22 -o PasswordAuthentication=yes
fi
echo "remote machine: ssh lsdev@localhost, port 22, password lsdev-pass"
