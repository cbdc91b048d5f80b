/*
 * Counts failed attempts under one lock. A success clears the count and the block. Each failure
 * adds one and sets blockedUntil to 60 seconds past the given time. The twentieth failure in a row
 * sets the block instead. Reset and Block also clear the count.
 */
using System;

public sealed class AttemptThrottle {
    public enum AttemptResult {
        Success = 0,
        Failed = 1,
        LimitReached = 2,
    }

    private bool blocked;
    private int attemptCount;
    private readonly object syncRoot = new object();
    private DateTime blockedUntil = DateTime.MinValue;

    public bool IsBlocked() {
        lock(syncRoot) {
            return blocked;
        }
    }

    public int GetAttemptCount() {
        lock(syncRoot) {
            return attemptCount;
        }
    }

    public void Block() {
        lock(syncRoot) {
            if(blocked) {
                return;
            }
            blocked = true;
            attemptCount = 0;
            blockedUntil = DateTime.MinValue;
        }
    }

    public bool IsStillBlocked(DateTime now) {
        lock(syncRoot) {
            if(!blocked) {
                return false;
            }
            return now >= blockedUntil || (blockedUntil - now).TotalSeconds > 60d;
        }
    }

    public void Reset() {
        lock(syncRoot) {
            blocked = false;
            attemptCount = 0;
        }
    }

    /// <summary>
    /// For example, after 19 failures the next call makes attemptCount 20, sets blocked and returns
    /// LimitReached without moving blockedUntil. Later failures keep counting and keep returning
    /// LimitReached until a success or Reset.
    /// </summary>
    public AttemptResult RegisterAttempt(bool success, DateTime now) {
        lock(syncRoot) {
            if(success) {
                blocked = false;
                attemptCount = 0;
                return AttemptResult.Success;
            }
            attemptCount++;
            if(attemptCount >= 20) {
                blocked = true;
                return AttemptResult.LimitReached;
            }
            blockedUntil = now.AddSeconds(60d);
            return AttemptResult.Failed;
        }
    }
}
