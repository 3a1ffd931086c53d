using System;
using System.Collections.Generic;
using System.Linq;
using Wup;
using Wup.Jce;
using Xunit;

namespace Zenterix.Tests
{
    public class WupTests
    {
        // The same fields written through Wup and through JceSharp, to compare the bytes.
        private class WupSample : JceStruct
        {
            public byte Small = 200;
            public int Big = 100000;
            public long Huge = 1L << 40;
            public bool Flag = true;
            public float F = 1.5f;
            public double D = -2.25;
            public string Short = "héllo";
            public string Long = new string('x', 300);
            public byte[] Bytes = { 1, 2, 3 };
            public List<int> Ints = new List<int> { 0, -1, 70000 };
            public Dictionary<string, long> Map = new Dictionary<string, long> { { "a", 1 }, { "b", 0 } };
            public WupSample Inner;

            public override void WriteTo(JceOutputStream _os)
            {
                _os.Write(Small, 0);
                _os.Write(Big, 1);
                _os.Write(Huge, 2);
                _os.Write(Flag, 3);
                _os.Write(F, 4);
                _os.Write(D, 5);
                _os.Write(Short, 6);
                _os.Write(Long, 7);
                _os.Write(Bytes, 8);
                _os.Write(Ints, 9);
                _os.Write(Map, 10);
                _os.Write(Inner, 20);
            }

            public override void ReadFrom(JceInputStream _is)
            {
                Small = _is.Read(Small, 0, true);
                Big = _is.Read(Big, 1, true);
                Huge = _is.Read(Huge, 2, true);
                Flag = _is.Read(Flag, 3, true);
                F = _is.Read(F, 4, true);
                D = _is.Read(D, 5, true);
                Short = _is.Read(Short, 6, true);
                Long = _is.Read(Long, 7, true);
                Bytes = _is.Read(Bytes, 8, true);
                Ints = _is.Read(Ints, 9, true);
                Map = _is.Read(Map, 10, true);
                Inner = _is.Read(Inner, 20, false);
            }
        }

        private class SharpSample : JceSharp.JceStruct
        {
            public byte Small = 200;
            public int Big = 100000;
            public long Huge = 1L << 40;
            public bool Flag = true;
            public float F = 1.5f;
            public double D = -2.25;
            public string Short = "héllo";
            public string Long = new string('x', 300);
            public byte[] Bytes = { 1, 2, 3 };
            public List<int> Ints = new List<int> { 0, -1, 70000 };
            public Dictionary<string, long> Map = new Dictionary<string, long> { { "a", 1 }, { "b", 0 } };
            public SharpSample Inner;

            public override void WriteTo(JceSharp.JceOutputStream output)
            {
                output.Write(Small, 0);
                output.Write(Big, 1);
                output.Write(Huge, 2);
                output.Write(Flag, 3);
                output.Write(F, 4);
                output.Write(D, 5);
                output.Write(Short, 6);
                output.Write(Long, 7);
                output.Write(Bytes, 8);
                output.Write(Ints, 9);
                output.Write(Map, 10);
                output.WriteJceFast(Inner, 20);
            }

            public override void ReadFrom(JceSharp.JceInputStream input)
            {
                Small = input.Read(Small, 0, true);
                Big = input.Read(Big, 1, true);
                Huge = input.Read(Huge, 2, true);
                Flag = input.Read(Flag, 3, true);
                F = input.Read(F, 4, true);
                D = input.Read(D, 5, true);
                Short = input.Read(Short, 6, true);
                Long = input.Read(Long, 7, true);
                Bytes = input.Read(Bytes, 8, true);
                Ints = input.Read(Ints, 9, true);
                Map = input.Read(Map, 10, true);
                Inner = input.Read(Inner, 20, false);
            }
        }

        private class TwoInts : JceStruct
        {
            public int A;
            public int B;

            public override void WriteTo(JceOutputStream _os)
            {
                _os.Write(A, 0);
                _os.Write(B, 1);
            }

            public override void ReadFrom(JceInputStream _is)
            {
                A = _is.Read(A, 0, true);
                B = _is.Read(B, 1, true);
            }
        }

        private class OneString : JceStruct
        {
            public string S = "";

            public override void WriteTo(JceOutputStream _os)
            {
                _os.Write(S, 0);
            }

            public override void ReadFrom(JceInputStream _is)
            {
                S = _is.Read(S, 0, true);
            }
        }

        [Fact]
        public void BytesMatchJceSharp()
        {
            var wup = new WupSample { Inner = new WupSample { Small = 5, Short = "" } };
            var sharp = new SharpSample { Inner = new SharpSample { Small = 5, Short = "" } };
            using var output = new JceSharp.JceOutputStream();
            sharp.WriteTo(output);

            byte[] bytes = WupHelper.RespToBytes(wup);

            Assert.Equal(output.ToByteArray(), bytes);
            var back = WupHelper.ByteToResp<WupSample>(bytes);
            Assert.Equal(200, back.Small);
            Assert.Equal(1L << 40, back.Huge);
            Assert.Equal(1.5f, back.F);
            Assert.Equal(new string('x', 300), back.Long);
            Assert.Equal(new[] { 0, -1, 70000 }, back.Ints);
            Assert.Equal(0, back.Map["b"]);
            Assert.Equal(5, back.Inner.Small);
        }

        [Fact]
        public void UniPacketMatchesJceSharpAndDecodesThere()
        {
            var wup = new UniPacket { ServantName = "liveui", FuncName = "getInfo", RequestId = 7 };
            wup.setVersion(3);
            wup.Put("tReq", new WupSample());
            var sharp = new JceSharp.UniPacket { ServantName = "liveui", FuncName = "getInfo", RequestId = 7 };
            sharp.SetPacketVersion(JceSharp.PacketVersion.Wup3);
            sharp.Put("tReq", new SharpSample());

            byte[] encoded = wup.Encode();

            Assert.Equal(sharp.Encode(), encoded);
            var decoded = new JceSharp.UniPacket();
            decoded.Decode(encoded);
            Assert.Equal("getInfo", decoded.FuncName);
            Assert.Equal(new byte[] { 1, 2, 3 }, decoded.Get<SharpSample>("tReq").Bytes);
        }

        [Fact]
        public void ReplyPacketGivesStructAndReturnCode()
        {
            UniPacket reply = WupHelper.MakeupPacket(new TwoInts { A = 3, B = -4 }, "liveui", "getInfo", "tRsp");
            reply.Put("", 0);

            UniPacket decoded = WupHelper.MakeupPacket(reply.Encode());

            Assert.Equal(0, WupHelper.PacketToResp(decoded, out TwoInts rsp));
            Assert.Equal(-4, rsp.B);
            Assert.Equal(reply.RequestId, decoded.RequestId);
            Assert.Null(WupHelper.PacketToReq<TwoInts>(decoded));
        }

        [Fact]
        public void MissingRequiredTagThrows()
        {
            var os = new JceOutputStream();
            os.Write(5, 1);

            Assert.Throws<JceDecodeException>(() => WupHelper.ByteToResp<TwoInts>(os.toByteArray()));
            Assert.False(WupHelper.ReadJceStruct(new TwoInts(), os.toByteArray().ToList()));
            Assert.Equal(5, WupHelper.ByteToResp<TwoInts>(new byte[] { 0x0C, 0x10, 5 }).B);
        }

        [Fact]
        public void WrongTypeThrows()
        {
            // Tag 0 holds a string where TwoInts expects an int.
            byte[] bytes = WupHelper.RespToBytes(new OneString { S = "x" });

            var e = Assert.Throws<JceDecodeException>(() => new TwoInts().ReadFrom(new JceInputStream(bytes)));
            Assert.Contains("type mismatch", e.Message);
            Assert.Null(WupHelper.MakeupPacket2(bytes, bytes.Length));
        }
    }
}
