#!/bin/sh
# The boot loader installer that the mount tool's write-mbr command runs:
#   grubinstall.sh PARTITION MOUNTPOINT DRIVE
# PARTITION is the restored root or boot partition, MOUNTPOINT its mount point in the restored
# system (/ or /boot), DRIVE the disk that boots it. Debian's grub-install installs grub for this
# machine's platform: its files go to the partition's boot folder; on a BIOS PC (i386-pc) the boot
# code goes to the drive's first sector, on an EFI platform (arm64-efi, x86_64-efi) to the
# drive's EFI system partition (its vfat partition) under EFI/BOOT.
set -e
partition=$1 mountpoint=$2 drive=$3
tmp=$(mktemp -d)
mkdir "$tmp/root" "$tmp/efi"
trap 'umount -q "$tmp/efi" "$tmp/root" || true; rmdir "$tmp/efi" "$tmp/root" "$tmp"' EXIT

mount "$partition" "$tmp/root"
boot=$tmp/root/boot
[ "$mountpoint" = /boot ] && boot=$tmp/root
mkdir -p "$boot"

esp=$(blkid -t TYPE=vfat -o device $(lsblk -lnpo PATH "$drive") | head -n 1)
[ -n "$esp" ] && mount "$esp" "$tmp/efi"

grub-install --boot-directory="$boot" --efi-directory="$tmp/efi" --removable --no-nvram "$drive"
echo "Installed the boot loader on '$drive' with the files of '$partition'."
