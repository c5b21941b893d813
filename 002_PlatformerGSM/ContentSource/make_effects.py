#!/usr/bin/env python3
"""Writes Content/desaturate.xnb and Content/refraction.xnb: MonoGame 3.8.3 DesktopGL
effects (uncompressed XNB v5, platform 'd', EffectReader holding an MGFX v10 blob,
OpenGL profile) with hand-written GLSL pixel shaders. Each pass has only a pixel
shader, so SpriteBatch's own vertex shader (varyings vFrontColor, vTexCoord0) is used.

refraction: float2 DisplacementScroll (uniform ps_uniforms_vec4[0].xy). The displacement
map is whatever texture is bound to GraphicsDevice.Textures[1]. ps_s1 is deliberately
NOT in the MGFX sampler table: MonoGame's EffectPass.Apply would overwrite Textures[1]
with the (never set) effect parameter, i.e. null (MonoGame issue #5261). Its texture
unit comes from layout(binding = 1) instead (GL_ARB_shading_language_420pack).
Run: python3 make_effects.py   (no arguments)"""
import os, struct, zlib

HEAD = "#ifdef GL_ES\nprecision mediump float;\nprecision mediump int;\n#endif\n\n"
VARY = "varying vec4 vFrontColor;\nvarying vec4 vTexCoord0;\n"

DESATURATE = HEAD + "uniform sampler2D ps_s0;\n" + VARY + """
void main()
{
	vec4 c = texture2D(ps_s0, vTexCoord0.xy);
	float grey = dot(c.rgb, vec3(0.299, 0.587, 0.114));
	gl_FragColor = vec4(grey, grey, grey, c.a) * vFrontColor;
}
"""

REFRACTION = """#ifdef GL_ARB_shading_language_420pack
#extension GL_ARB_shading_language_420pack : enable
#endif
""" + HEAD + """uniform vec4 ps_uniforms_vec4[1];
#define DisplacementScroll ps_uniforms_vec4[0].xy
uniform sampler2D ps_s0;
#ifdef GL_ARB_shading_language_420pack
layout(binding = 1) uniform sampler2D ps_s1;
#else
uniform sampler2D ps_s1;
#endif
""" + VARY + """
void main()
{
	vec2 offset = (texture2D(ps_s1, vTexCoord0.xy + DisplacementScroll).xy - 0.5) * 0.1;
	gl_FragColor = texture2D(ps_s0, vTexCoord0.xy + offset) * vFrontColor;
}
"""

def s(text):  # .NET BinaryWriter string: 7-bit encoded length + UTF-8 bytes
    b, n, out = text.encode(), len(text.encode()), b""
    while n >= 0x80:
        out += bytes([n & 0x7F | 0x80]); n >>= 7
    return out + bytes([n]) + b

i32 = lambda v: struct.pack("<i", v)
NO_ANNOTATIONS = i32(0)

def param(klass, ptype, name, rows, cols, floats=()):
    # class (Scalar 0, Vector 1, Matrix 2, Object 3), type (Single 3, Texture2D 7)
    return (bytes([klass, ptype]) + s(name) + s("") + NO_ANNOTATIONS + bytes([rows, cols])
            + i32(0) + i32(0) + b"".join(struct.pack("<f", f) for f in floats))

def pixel_shader(glsl, samplers, cbuffers):
    out = b"\x00" + i32(len(glsl)) + glsl.encode("ascii") + bytes([len(samplers)])
    for name, slot, param_index in samplers:  # type Sampler2D 0, texture slot, sampler slot, no state
        out += bytes([0, slot, slot, 0]) + s(name) + bytes([param_index])
    return out + bytes([len(cbuffers)]) + bytes(cbuffers) + b"\x00"  # no vertex attributes

def mgfx(cbuffers, shader, params, technique):
    body = i32(len(cbuffers))
    for name, size, members in cbuffers:  # members: (parameter index, byte offset)
        body += s(name) + struct.pack("<h", size) + i32(len(members))
        body += b"".join(i32(p) + struct.pack("<H", o) for p, o in members)
    body += i32(1) + shader + i32(len(params)) + b"".join(params)
    # one technique, one pass: no vertex shader (-1), pixel shader 0, no blend/depth/raster state
    body += i32(1) + s(technique) + NO_ANNOTATIONS + i32(1) + s("Pass1") + NO_ANNOTATIONS
    body += i32(-1) + i32(0) + b"\x00\x00\x00"
    key = struct.unpack("<i", struct.pack("<I", zlib.crc32(body)))[0]  # Effect cache key
    return b"MGFX" + bytes([10, 0]) + i32(key) + body + b"MGFX"  # version 10, profile 0 = OpenGL

def xnb(blob):
    reader = "Microsoft.Xna.Framework.Content.EffectReader, MonoGame.Framework, Version=3.8.3.0, Culture=neutral, PublicKeyToken=null"
    payload = b"\x01" + s(reader) + i32(0) + b"\x00" + b"\x01" + i32(len(blob)) + blob
    # 'd' = DesktopGL, XNB version 5, flags 0 (uncompressed, Reach), total file size
    return b"XNBd" + bytes([5, 0]) + i32(10 + len(payload)) + payload

EFFECTS = {
    "desaturate": mgfx([], pixel_shader(DESATURATE, [("ps_s0", 0, 0)], []),
                       [param(3, 7, "Texture", 0, 0)], "Desaturate"),
    "refraction": mgfx([("ps_uniforms_vec4", 16, [(0, 0)])],
                       pixel_shader(REFRACTION, [("ps_s0", 0, 1)], [0]),
                       [param(1, 3, "DisplacementScroll", 1, 2, (0.0, 0.0)),
                        param(3, 7, "Texture", 0, 0)], "Refraction"),
}

if __name__ == "__main__":
    out_dir = os.path.join(os.path.dirname(os.path.abspath(__file__)), "..", "Content")
    os.makedirs(out_dir, exist_ok=True)
    for name, blob in EFFECTS.items():
        path = os.path.normpath(os.path.join(out_dir, name + ".xnb"))
        with open(path, "wb") as f:
            f.write(xnb(blob))
        print(path, os.path.getsize(path), "bytes")
