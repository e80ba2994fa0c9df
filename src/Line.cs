/// <summary>
/// One text line's range in the vertex stream, six vertices per character.
/// </summary>
public class Line
{
    private int startVertexIndex;
    private int endVertexIndex;

    public Line(int startVertexIndex, int length)
    {
        this.startVertexIndex = startVertexIndex;
        endVertexIndex = startVertexIndex + length * 6 - 1;
    }

    public int StartVertexIndex
    {
        get { return startVertexIndex; }
    }

    public int EndVertexIndex
    {
        get { return endVertexIndex; }
    }
}
