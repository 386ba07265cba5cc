/*
 * Pairs a byte buffer, allocated once at the size passed to the constructor, with a socket;
 * ClearBuffer zeroes every byte but keeps the same array.
 */
using System;
using System.Net.Sockets;

namespace EzWatcherClient
{
    public class AsyncObject
    {
        public byte[] Buffer;
        public readonly int BufferSize;

        public Socket WorkingSocket;


        public AsyncObject(int bufferSize)
        {
            this.BufferSize = bufferSize;
            this.Buffer = new byte[BufferSize];
        }

        public void ClearBuffer()
        {
            Array.Clear(Buffer, 0, BufferSize);
        }
    }
}
