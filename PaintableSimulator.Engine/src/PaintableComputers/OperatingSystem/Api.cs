/*
 * Declares the calls offered by a paintable computer's operating system: adding, reading and
 * removing posted entries, counting and reading posts in I/O spaces picked by mirror index,
 * queuing and clearing transfers, queuing an uninstall and reading the computer id. Many calls
 * come in two forms, one taking an explicit process fragment id and one without it.
 */
using System;

namespace PaintableSimulator.Engine.PaintableComputers.OperatingSystem
{
    /// <summary>
    /// Backed by int with implicit values, so ProcessFragment is 0 and Homepage is 1; inserting or
    /// reordering members changes those numbers.
    /// </summary>
    public enum PacketType : int
    {
        ProcessFragment,
        Homepage,
    }

    public interface IApiInterface
    {
        int PostEntry(uint processFragmentId, object post);
        int PostEntry(object post);
        int PostEntry(uint processFragmentId, int index, object post);
        int PostEntry(int index, object post);

        bool RemoveEntry(uint processFragmentId, int index);
        bool RemoveEntry(int index);

        int RemoveAllEntries(uint processFragmentId);
        int RemoveAllEntries();

        int GetPostCount(uint processFragmentId);
        int GetPostCount();

        object GetPost(uint processFragmentId, int index);
        object GetPost(int index);

        int GetIOSpaceCount();

        int GetIOPostCount(int mirrorIndex, uint processFragmentId);
        int GetIOPostCount(int mirrorIndex);

        object GetIOPost(int mirrorIndex, uint processFragmentId, int postIndex);
        object GetIOPost(int mirrorIndex, int postIndex);

        /// <summary>
        /// The second form also takes a byte priority, so 256 levels from 0 to 255 are possible.
        /// </summary>
        bool QueueTransfer(int mirrorIndex);
        bool QueueTransfer(int mirrorIndex, byte priority);

        bool IsQueuedForTransfer();
        bool IsQueuedForTransfer(int mirrorIndex);

        bool ClearQueueTransfer(int mirrorIndex);

        bool QueueUninstall();
        bool QueueUninstall(byte priority);

        uint GetComputerId();
    }
}
