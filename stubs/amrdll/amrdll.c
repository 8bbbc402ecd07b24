/*
 * Stand-in for amrdll.dll, the AMR-NB codec that the client's voice messages go through (Controls/Audio/AudioHelpers.cs:
 * AudioConvertor.WavToAmr before upload, AmrToWav after download). A plain stand-in with no sound, as the capture
 * stand-in records silence: EnCode writes an AMR file ("#!AMR\n") of as many 20 ms frames as the WAV lasts, each a
 * NO_DATA frame; DeCode reads an AMR file's frames and writes a WAV file (8 kHz, 16 bit, mono) of that length in
 * silence. EnCode answers 0 on success and DeCode non-zero, as the callers test. Windows paths' backslashes read as
 * '/'. Mono finds it as libamrdll.so beside the client.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define NO_DATA_FRAME 0x7C /* frame type 15, quality bit set: one byte, no speech bits */

/* the size in bytes of each AMR-NB frame type's speech data (header byte excluded) */
static const int frame_bytes[16] = { 12, 13, 15, 17, 19, 20, 26, 31, 5, 0, 0, 0, 0, 0, 0, 0 };

static FILE *open_path(const char *path, const char *mode)
{
    char *p = strdup(path), *c;
    FILE *f;
    if (p == 0)
        return 0;
    for (c = p; *c; c++)
        if (*c == '\\')
            *c = '/';
    f = fopen(p, mode);
    free(p);
    return f;
}

static uint32_t read_u32(const unsigned char *b) { return b[0] | b[1] << 8 | b[2] << 16 | (uint32_t)b[3] << 24; }

static void write_u32(FILE *f, uint32_t v) { unsigned char b[4] = { v, v >> 8, v >> 16, v >> 24 }; fwrite(b, 1, 4, f); }

static void write_u16(FILE *f, uint16_t v) { unsigned char b[2] = { v, v >> 8 }; fwrite(b, 1, 2, f); }

/* WAV to AMR: 0 on success, -1 when the WAV cannot be read or the AMR written */
int EnCode(const char *input, const char *output)
{
    unsigned char header[44];
    uint32_t bytesPerSecond, dataBytes, frames, i;
    FILE *in = open_path(input, "rb"), *out;
    if (in == 0)
        return -1;
    if (fread(header, 1, 44, in) != 44 || memcmp(header, "RIFF", 4) != 0 || memcmp(header + 8, "WAVE", 4) != 0)
    {
        fclose(in);
        return -1;
    }
    fclose(in);
    bytesPerSecond = read_u32(header + 28);
    dataBytes = read_u32(header + 40);
    if (bytesPerSecond == 0)
        return -1;
    frames = (uint32_t)((uint64_t)dataBytes * 50 / bytesPerSecond);
    out = open_path(output, "wb");
    if (out == 0)
        return -1;
    fwrite("#!AMR\n", 1, 6, out);
    for (i = 0; i < frames; i++)
        fputc(NO_DATA_FRAME, out);
    return fclose(out) == 0 ? 0 : -1;
}

/* AMR to WAV: 1 on success, 0 when the AMR cannot be read or the WAV written */
int DeCode(const char *input, const char *output)
{
    char magic[6];
    int c;
    uint32_t frames = 0, dataBytes, i;
    FILE *in = open_path(input, "rb"), *out;
    if (in == 0)
        return 0;
    if (fread(magic, 1, 6, in) != 6 || memcmp(magic, "#!AMR\n", 6) != 0)
    {
        fclose(in);
        return 0;
    }
    while ((c = fgetc(in)) != EOF)
    {
        int skip = frame_bytes[(c >> 3) & 0x0F];
        if (skip > 0 && fseek(in, skip, SEEK_CUR) != 0)
            break;
        frames++;
    }
    fclose(in);
    dataBytes = frames * 160 * 2; /* 160 samples of 16 bit each 20 ms at 8 kHz */
    out = open_path(output, "wb");
    if (out == 0)
        return 0;
    fwrite("RIFF", 1, 4, out);
    write_u32(out, dataBytes + 36);
    fwrite("WAVEfmt ", 1, 8, out);
    write_u32(out, 16);
    write_u16(out, 1);     /* PCM */
    write_u16(out, 1);     /* mono */
    write_u32(out, 8000);
    write_u32(out, 16000);
    write_u16(out, 2);
    write_u16(out, 16);
    fwrite("data", 1, 4, out);
    write_u32(out, dataBytes);
    for (i = 0; i < dataBytes; i++)
        fputc(0, out);
    return fclose(out) == 0 ? 1 : 0;
}
