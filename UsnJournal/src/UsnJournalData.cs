/*
 * Holds the journal statistics that NtfsVolume.GetJournalData copies from its query. It also gives
 * a one-line text form and the ratio of NextUsn to MaxUsn.
 */
using System.Text;

public class UsnJournalData
{
public ulong UsnJournalId;
public long FirstUsn;
public long NextUsn;
public long LowestValidUsn;
public long MaxUsn;
public ulong MaximumSize;
public ulong AllocationDelta;
public override string ToString()
{
System.Text.StringBuilder builder = new System.Text.StringBuilder();
builder.Append(" USN[");
builder.Append(" UsnJournalId=");
builder.Append(UsnJournalId);
builder.Append(" FirstUsn=");
builder.Append(FirstUsn);
builder.Append(" NextUsn=");
builder.Append(NextUsn);
builder.Append(" LowestValidUsn=");
builder.Append(LowestValidUsn);
builder.Append(" MaxUsn=");
builder.Append(MaxUsn);
builder.Append(" MaximumSize=");
builder.Append(MaximumSize);
builder.Append(" AllocationDelta=");
builder.Append(AllocationDelta);
// The load is appended only when NextUsn is positive. With NextUsn 500 and MaxUsn 1000, it appends
// 0.5, a fraction of 1.
if (NextUsn > 0L)
{
builder.Append(" %USN-Load=");
builder.Append((double)NextUsn / (double)MaxUsn);
}
builder.Append("]");
return builder.ToString();
}
public double GetLoadFactor()
{
// When MaxUsn is zero, double division gives infinity, or NaN when NextUsn is also zero.
return (double)NextUsn / (double)MaxUsn;
}
}
