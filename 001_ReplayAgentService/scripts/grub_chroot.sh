#!/bin/sh
# grub_chroot.sh: repairs the boot of a restored Linux system. The agent copies it to the root of
# the restored system's mounted tree and runs it there through chroot, with /proc, /dev and /sys
# bound in.
#
# Options:
#   -i          install the boot loader: on the disks of -g (BIOS), into /boot/efi (with -e), or,
#               for GRUB legacy, on (hd-h,-p)
#   -e          the system boots through UEFI
#   -v NAME     the boot loader's commands and folder: grub (grub-install, /boot/grub) or grub2
#   -g "DISKS"  the disks that the boot loader goes on, separated by spaces
#   -h N -p N   GRUB legacy: the disk and the partition of /boot
#   -c          generate the boot loader's configuration with grub-mkconfig
#   -d NAME     the folder of the system's boot loader under /boot/efi/EFI
#   -k          generate the boot loader's configuration with update-grub
#   -r TOOL     rebuild the initial RAM disks of every kernel with TOOL: update-initramfs, dracut
#               or mkinitrd
#   -m          add a boot entry to the firmware for loader -f (folder -d), named -b, on partition
#               -n of the first disk of -g
#   -l          relabel the file system's SELinux contexts at the next boot
#   -z          refresh the RAID configuration (mdadm.conf)
#   -o          refresh the module dependencies of every installed kernel
#
# Exit codes (the agent tells the user what to do by hand for each):
#   0 done
#   1 the system has no boot loader installer
#   2 installing the boot loader failed
#   3 grub-mkconfig failed
#   4 adding the firmware's boot entry failed
#   5 rebuilding the initial RAM disks failed
#   6 update-grub failed
#   7 refreshing mdadm.conf failed
#   8 depmod failed

LOADER=grub
while getopts "iev:g:h:p:cd:kr:mf:b:n:lzo" option; do
    case $option in
        i) INSTALL=1 ;;
        e) EFI=1 ;;
        v) LOADER=$OPTARG ;;
        g) DISKS=$OPTARG ;;
        h) HD=$OPTARG ;;
        p) PART=$OPTARG ;;
        c) MKCONFIG=1 ;;
        d) EFIDIR=$OPTARG ;;
        k) UPDATEGRUB=1 ;;
        r) INITRD=$OPTARG ;;
        m) BOOTENTRY=1 ;;
        f) EFILOADER=$OPTARG ;;
        b) CAPTION=$OPTARG ;;
        n) EFIPART=$OPTARG ;;
        l) RELABEL=1 ;;
        z) MDADM=1 ;;
        o) DEPMOD=1 ;;
        *) ;;
    esac
done

if [ -n "$MDADM" ]; then
    if [ -x /usr/share/mdadm/mkconf ]; then
        /usr/share/mdadm/mkconf > /etc/mdadm/mdadm.conf || exit 7
    else
        mdadm --detail --scan > /etc/mdadm.conf || exit 7
    fi
fi

if [ -n "$DEPMOD" ]; then
    for kernel in /lib/modules/*; do
        [ -d "$kernel" ] || continue
        depmod -a "$(basename "$kernel")" || exit 8
    done
fi

case $INITRD in
    update-initramfs) update-initramfs -u -k all || exit 5 ;;
    dracut) dracut --force --regenerate-all || exit 5 ;;
    mkinitrd) mkinitrd || exit 5 ;;
esac

if [ -n "$INSTALL" ]; then
    if [ -n "$HD" ]; then
        command -v grub >/dev/null || exit 1
        printf 'root (hd%s,%s)\nsetup (hd%s)\nquit\n' "$HD" "$PART" "$HD" | grub --batch || exit 2
    else
        command -v "$LOADER-install" >/dev/null || exit 1
        if [ -n "$EFI" ]; then
            "$LOADER-install" --efi-directory=/boot/efi --bootloader-id="${EFIDIR:-$LOADER}" || exit 2
        else
            for disk in $DISKS; do
                "$LOADER-install" --target=i386-pc "$disk" || exit 2
            done
        fi
    fi
fi

if [ -n "$MKCONFIG" ]; then
    if [ -n "$EFI" ] && [ -n "$EFIDIR" ]; then
        config=/boot/efi/EFI/$EFIDIR/grub.cfg
    else
        config=/boot/$LOADER/grub.cfg
    fi
    "$LOADER-mkconfig" -o "$config" || exit 3
fi

if [ -n "$UPDATEGRUB" ]; then
    update-grub || exit 6
fi

if [ -n "$BOOTENTRY" ]; then
    set -- $DISKS
    efibootmgr -c -d "${1:-/dev/sda}" -p "$EFIPART" -L "$CAPTION" -l "\\EFI\\$EFIDIR\\$EFILOADER.efi" || exit 4
fi

if [ -n "$RELABEL" ]; then
    touch /.autorelabel
fi

exit 0
