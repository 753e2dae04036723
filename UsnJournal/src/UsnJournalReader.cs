/*
 * Reads a volume's change journal one record at a time. Records from each journal read are
 * buffered in a linked list and handed out in order. startUsn marks where the next journal read
 * begins, and FillBuffer moves it past what it buffers, so buffered records are not read twice.
 * Before each read, the journal ID is checked against the one captured at construction.
 * SetStartUsn empties the buffer, so reading restarts at the new position.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public partial class UsnJournalReader : IDisposable
{
private ulong journalId;
private string volumePath;
private long startUsn;
private NtfsVolume volume;
private LinkedList<UsnRecord> records;
public UsnJournalReader(ulong journalId, string volumePath, long startUsn)
{
Initialize(journalId, volumePath, startUsn);
}
public UsnJournalReader(string volumePath, long startUsn)
{
this.volumePath = volumePath;
this.startUsn = startUsn;
records = new LinkedList<UsnRecord>();
volume = new NtfsVolume(this.volumePath);
journalId = volume.GetJournalData().UsnJournalId;
}
/// <summary>
/// Starts at the journal's NextUsn, so only changes made after construction are read. The probe
/// volume is closed, and Initialize opens a volume of its own.
/// </summary>
public UsnJournalReader(string volumePath)
{
using (NtfsVolume probe = new NtfsVolume(volumePath))
{
UsnJournalData data = probe.GetJournalData();
Initialize(data.UsnJournalId, volumePath, data.NextUsn);
}
}
private void ReleaseResources()
{
if (records != null)
{
records.Clear();
}
if (volume != null)
{
volume.Dispose();
}
}
public UsnJournalData GetJournalData()
{
return volume.GetJournalData();
}
public int CountBuffered()
{
return records.Count;
}
public void ClearBuffered()
{
records.Clear();
}
public long GetStartUsn()
{
return startUsn;
}
public void SetStartUsn(long usn)
{
startUsn = usn;
records.Clear();
}
public long GetNextUsn()
{
// The first buffered record is the next one ReadNext returns. Its USN comes before startUsn, which
// already points past the buffer.
if (records.Count > 0)
{
return records.First.Value.Usn;
}
return startUsn;
}
public UsnRecord ReadNext()
{
if (records.Count == 0)
{
// Each refill takes at most 25 records. A null result means the journal had nothing from startUsn
// on.
FillBuffer(25);
}
if (records.Count > 0)
{
UsnRecord record = records.First.Value;
records.RemoveFirst();
return record;
}
return null;
}
private void Initialize(ulong journalId, string volumePath, long startUsn)
{
this.volumePath = volumePath;
this.startUsn = startUsn;
records = new LinkedList<UsnRecord>();
volume = new NtfsVolume(this.volumePath);
// A zero ID means none was given, so the volume's current journal ID is used.
if (journalId > 0uL)
{
this.journalId = journalId;
}
else
{
this.journalId = volume.GetJournalData().UsnJournalId;
}
}
protected virtual void DisposeCore([MarshalAs(UnmanagedType.U1)] bool disposing)
{
if (disposing)
{
if (records != null)
{
records.Clear();
}
if (volume != null)
{
volume.Dispose();
}
}
else
{
ReleaseResources();
}
}
/// <summary>
/// Buffers at most maxRecords new records, in journal order, and moves startUsn past the last one taken.
/// </summary>
private void FillBuffer(int maxRecords)
{
ulong found = volume.GetJournalData().UsnJournalId;
if (found != journalId)
{
throw new UsnIdMismatchException(journalId, found);
}
long nextUsn;
List<UsnRecord> read = volume.ReadJournal(journalId, startUsn, out nextUsn);
int taken = Math.Min(maxRecords, read.Count);
for (int i = 0; i < taken; i++)
{
records.AddLast(read[i]);
}
// If some records were left over, the next read starts at the first one skipped; otherwise it
// starts at the USN the read reported. For example, with 40 records read and 25 taken, startUsn
// becomes read[25].Usn.
startUsn = taken < read.Count ? read[taken].Usn : nextUsn;
}
public void Dispose()
{
DisposeCore(true);
GC.SuppressFinalize(this);
}
}
