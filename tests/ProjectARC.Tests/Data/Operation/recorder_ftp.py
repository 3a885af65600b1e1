#!/usr/bin/python3
# Stand-in for the recorder's FTP server that auto collection downloads from: Debian's python3-pyftpdlib on 127.0.0.1
# serving a folder (user "user", password "pass"), answering LIST with the DOS-style lines the recorder sends and
# AutoCollectionManager parses ("MM-dd-yy  hh:mmAM  <DIR> name" / "... size name"), NLST in the same order.
# usage: recorder_ftp.py <folder>   (prints the port it listens on, then serves until killed)
import os
import sys
import time

from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.filesystems import AbstractedFS
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer


class RecorderFS(AbstractedFS):
    def listdir(self, path):
        return sorted(os.listdir(path))

    def format_list(self, basedir, listing, ignore_err=True):
        for name in listing:
            path = os.path.join(basedir, name)
            stamp = time.strftime('%m-%d-%y  %I:%M%p', time.localtime(os.stat(path).st_mtime))
            size = '<DIR>' if os.path.isdir(path) else str(os.path.getsize(path))
            yield ('%s  %14s %s\r\n' % (stamp, size, name)).encode('shift_jis')


authorizer = DummyAuthorizer()
authorizer.add_user('user', 'pass', sys.argv[1], perm='elr')
FTPHandler.authorizer = authorizer
FTPHandler.abstracted_fs = RecorderFS
server = FTPServer(('127.0.0.1', 0), FTPHandler)
print(server.socket.getsockname()[1], flush=True)
server.serve_forever()
