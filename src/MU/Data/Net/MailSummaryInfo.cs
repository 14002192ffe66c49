namespace MU.Data.Net
{
/// <summary>
/// One line of the mail list (ResMailQueryListToClientMessage): the summary fields of
/// MailDetailInfo in the same order — id, sender, title, read flag, attachment flag, send time.
/// </summary>
public class MailSummaryInfo : Bean {
    private long _mailid;
    private string _szSenderName;
    private string _szTitle;
    private byte _btRead;
    private byte _btAccessory;
    private int _nSendTime;
    public MailSummaryInfo()
    {
    }

    public long mailid
    {
        set { _mailid = value; }
        get { return _mailid; }
    }

    public string szSenderName
    {
        set { _szSenderName = value; }
        get { return _szSenderName; }
    }

    public string szTitle
    {
        set { _szTitle = value; }
        get { return _szTitle; }
    }

    /// <summary>1 when the mail has been read.</summary>
    public byte btRead
    {
        set { _btRead = value; }
        get { return _btRead; }
    }

    /// <summary>1 when the mail carries attachments.</summary>
    public byte btAccessory
    {
        set { _btAccessory = value; }
        get { return _btAccessory; }
    }

    public int nSendTime
    {
        set { _nSendTime = value; }
        get { return _nSendTime; }
    }

    protected override bool writing()
    {
        writeLong(mailid);
        writeString(szSenderName);
        writeString(szTitle);
        writeByte(btRead);
        writeByte(btAccessory);
        writeInt(nSendTime);
        return true;
    }

    protected override bool reading()
    {
        mailid = readLong();
        szSenderName = readString();
        szTitle = readString();
        btRead = readByte();
        btAccessory = readByte();
        nSendTime = readInt();
        return true;
    }
}
}
