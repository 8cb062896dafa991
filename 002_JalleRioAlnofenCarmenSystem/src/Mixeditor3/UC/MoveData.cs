/*
 * Records a drag in progress: whether a wave or a fade is moving, when the move started, the
 * moving WaveData, and which fade edge and rectangle moved.
 */
using System;
using System.Drawing;

namespace JalleRio.Alnofen.CarmenSystem.Mixeditor3.UC;

/// <summary>
/// Being a struct, it is copied on assignment, so changes made to a copy do not reach the original.
/// </summary>
internal struct MoveData {
    public enum KindOfDataEnum {
        Wave,
        Fade
    }

    public KindOfDataEnum KindOfData;
    public bool Moving;
    public int Xas;
    public TimeSpan StartTimeMove;
    public WaveData WaveDataThatIsMoving;
    public FadeMoveEnum FadeMove;
    public Rectangle FadeRectangleThatMoved;

    public enum FadeMoveEnum {
        FadeInStart,
        FadeInEnd,
        FadeOutStart,
        FadeOutEnd
    }
}
