# Writes the blank placeholder images that ImageHelper loads (the art is missing): flat grey squares, the PNGs at
# 16x16 and CybeTro.ico with 16x16 and 32x32 bitmaps. Run from this folder: python3 make_blank_images.py
import struct
import zlib

GREY = (192, 192, 192, 255)
PNGS = ["ZoomSmall.png", "RotateAnticlockwiseSmall.png", "RotateClockwiseSmall.png", "DeletedSmall.png"]


def png(size):
    def chunk(kind, data):
        return struct.pack(">I", len(data)) + kind + data + struct.pack(">I", zlib.crc32(kind + data) & 0xFFFFFFFF)
    rows = b"".join(b"\x00" + bytes(GREY) * size for _ in range(size))
    header = struct.pack(">IIBBBBB", size, size, 8, 6, 0, 0, 0)
    return b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", header) + chunk(b"IDAT", zlib.compress(rows)) + chunk(b"IEND", b"")


def dib(size):
    # BITMAPINFOHEADER (height doubled for the AND mask), 32-bit BGRA rows bottom-up, then an all-zero AND mask.
    header = struct.pack("<IiiHHIIiiII", 40, size, size * 2, 1, 32, 0, 0, 0, 0, 0, 0)
    b, g, r, a = GREY[2], GREY[1], GREY[0], GREY[3]
    pixels = bytes((b, g, r, a)) * (size * size)
    mask_row = ((size + 31) // 32) * 4
    return header + pixels + b"\x00" * (mask_row * size)


def ico(sizes):
    images = [dib(s) for s in sizes]
    out = struct.pack("<HHH", 0, 1, len(sizes))
    offset = 6 + 16 * len(sizes)
    for s, data in zip(sizes, images):
        out += struct.pack("<BBBBHHII", s, s, 0, 0, 1, 32, len(data), offset)
        offset += len(data)
    return out + b"".join(images)


for name in PNGS:
    with open(name, "wb") as f:
        f.write(png(16))
with open("CybeTro.ico", "wb") as f:
    f.write(ico([16, 32]))
