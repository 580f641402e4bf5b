/*
 * Fixed-size queue that reuses the base class's array and counters but wraps front and rear with
 * modulo, so slots freed by Dequeue can be filled again.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyCircularQueue <T> :  MyLinearQueue <T> {
    
    public MyCircularQueue(int queueSize) : base(queueSize) {
    }

    public override void Enqueue (T newItem) {
        if (!this.isFull()){
            // rear starts at -1, so the first item lands at index 0; with maxSize 3, rear runs 0,
            // 1, 2, 0 and so on.
            this.rear = (this.rear + 1) % this.maxSize;
            this.arrayQueue[rear] = newItem;
            this.size++;
            return;
        }
        Debug.Log("Queue full");
    }

    public override T Dequeue() {
        if(!this.isEmpty()) {
        
            T removedItem = this.arrayQueue[this.front];
            this.front = (this.front + 1) % this.maxSize;
            this.size--;
            return removedItem;
        }
        // An empty queue returns default(T), which is null for reference types, without logging.
        return default(T);
    }
}
