#!/usr/bin/env bash
# Builds the native stand-ins of this folder (stand-ins for Windows DLLs, see each .c file) with gcc
# into the folder given as the only argument:
#   libkernel32.so                        kernel32's LoadLibraryW/FreeLibrary/SetDllDirectoryW
#   CrashReporting.dll                    the crash reporting library of the payload
#   recorder_delegate_lib.dll             the metrics recorder of the payload
#   installer_phenotype_delegate_lib.dll  the experiment-flags library of the payload
# The payload libraries are ELF shared objects whose file name and soname are the DLL name, so that
# a P/Invoke by that bare name binds to the copy LoadLibraryW loaded by full path.
# libkernel32.so goes beside BrandedInstallerLib.dll together with BrandedInstallerLib.dll.config
# (the Mono dllmap that sends kernel32.dll to it); the payload libraries go in the workspace.
set -euo pipefail

if [ $# -ne 1 ]; then
  echo "usage: $0 <output folder>" >&2
  exit 2
fi

src="$(cd "$(dirname "$0")" && pwd)"
out="$1"
mkdir -p "$out"

build() {
  local name="$1" source="$2"
  gcc -shared -fPIC -O2 -Wall -o "$out/$name" -Wl,-soname,"$name" "$src/$source" -ldl -lpthread
}

build libkernel32.so kernel32.c
build CrashReporting.dll crash_reporting.c
build recorder_delegate_lib.dll recorder_delegate_lib.c
build installer_phenotype_delegate_lib.dll installer_phenotype_delegate_lib.c
