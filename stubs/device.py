# Stand-in for the serial device that the program talks to: a pseudo-terminal linked at the
# path given, which answers every byte that it reads with the same byte until it is ended.
# Usage: python3 stubs/device.py PATH
import os, pty, signal, sys, tty

path = sys.argv[1]
master, slave = pty.openpty()
tty.setraw(slave)
os.symlink(os.ttyname(slave), path)
# The slave stays open here too, so the master can still be read between the program's opens.
signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
try:
    while True:
        os.write(master, os.read(master, 1024))
finally:
    os.remove(path)
