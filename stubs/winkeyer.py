#!/usr/bin/env python3
"""Stand-in for the Winkeyer keyer, not part of the program: a device that can't be had here.

Makes a pseudo-terminal, links its far end to the path given as the argument (the port name to
give Iambic Master), and answers there as the keyer does to the commands that Winkeyer.cs sends,
printing one line for each command it reads. Each line typed on standard input is keyed as if
sent with the paddles: while the host is open and paddle echo (mode bit 0x40) is on, it is echoed
in capitals with a word space after it, between the status bytes 0xC2 (break-in) and 0xC0.

Usage: python3 stubs/winkeyer.py /tmp/winkeyer
"""
import os
import select
import sys
import termios
import tty

# command byte: (name, number of argument bytes)
COMMANDS = {
    0x01: ("sidetone", 1),
    0x02: ("speed", 1),
    0x05: ("pot", 3),
    0x07: ("get pot", 0),
    0x09: ("pin", 1),
    0x0A: ("clear buffer", 0),
    0x0E: ("mode", 1),
    0x1C: ("buffered speed", 1),
}
# admin command byte: (name, number of argument bytes)
ADMIN = {0x02: ("host open", 0), 0x03: ("host close", 0), 0x04: ("echo test", 1), 0x0B: ("wk2 mode", 0)}
VERSION = 23


def main():
    link = sys.argv[1]
    master, slave = os.openpty()
    tty.setraw(master)
    if os.path.lexists(link):
        os.remove(link)
    os.symlink(os.ttyname(slave), link)
    print("port " + link, flush=True)

    host_open = False
    mode = 0
    buf = b""
    while True:
        ready, _, _ = select.select([master, sys.stdin], [], [])
        if sys.stdin in ready:
            line = sys.stdin.readline()
            if not line:
                break
            if host_open and mode & 0x40:
                os.write(master, b"\xc2" + line.strip().upper().encode("ascii") + b" \xc0")
        if master in ready:
            buf += os.read(master, 1024)
            while buf:
                if buf[0] == 0x00:
                    if len(buf) < 2:
                        break
                    head, (name, count) = 2, ADMIN.get(buf[1], ("admin 0x%02X" % buf[1], 0))
                elif buf[0] in COMMANDS:
                    head, (name, count) = 1, COMMANDS[buf[0]]
                elif buf[0] < 0x20:
                    print("command 0x%02X" % buf[0], flush=True)
                    buf = buf[1:]
                    continue
                else:
                    end = next((i for i, b in enumerate(buf) if b < 0x20), len(buf))
                    text, buf = buf[:end], buf[end:]
                    print("text " + text.decode("latin-1"), flush=True)
                    continue

                if len(buf) < head + count:
                    break
                args, buf = buf[head:head + count], buf[head + count:]
                if name == "echo test":
                    # a real port opens with empty buffers: drop what an earlier open left unread
                    termios.tcflush(slave, termios.TCIFLUSH)
                    os.write(master, args)
                elif name == "host open":
                    host_open = True
                    os.write(master, bytes([VERSION]))
                elif name == "host close":
                    host_open = False
                elif name == "mode":
                    mode = args[0]
                if name in ("mode", "pin", "sidetone"):
                    print("%s 0x%02X" % (name, args[0]), flush=True)
                elif head == 2:
                    print(name, flush=True)
                else:
                    print(" ".join([name] + [str(a) for a in args]), flush=True)
                if name == "get pot":
                    # the knob stands at the low end of the range that "pot" set
                    os.write(master, b"\x80")


if __name__ == "__main__":
    main()
