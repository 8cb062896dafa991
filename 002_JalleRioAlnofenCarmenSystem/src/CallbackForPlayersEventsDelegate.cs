/*
 * Callback receiving a player event, player number, numeric data and an unmanaged Unicode buffer
 * with its length.
 */
using System;
using AudioDjStudioApi;

namespace JalleRio.Alnofen.CarmenSystem;

public delegate void CallbackForPlayersEventsDelegate(enumPlayerEvents nEvent, short nPlayer, int nData1, int nData2, float fData3, IntPtr pBufferUnicode, int nBufferLength);
