using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Fixed-capacity array queue. Indices only move forward, so each instance takes queueSize items
/// over its lifetime. DialogueManager builds a new one per dialogue.
/// </summary>
public class MyLinearQueue <T> {
    protected int size;       //Keeps track of the amount of elements in the queue

    protected int front;      // Index of the front of the queue.
    /// <summary>
    /// -1 so the first Enqueue writes index 0.
    /// </summary>
    protected int rear = -1;   // Index of the rear of the queue.

    protected T[] arrayQueue; // Associated array, where the items are.

    protected int maxSize;

    public MyLinearQueue(int queueSize) {
        this.maxSize = queueSize;                   // Specifies the queue size.
        this.arrayQueue = new T[this.maxSize];      // Sets up the array the queue will use to store values.
    }

    public bool isFull() {                  // Returns true if the queue is full, false otherwise.
        if (this.size == maxSize){
            return true;
        }
        return false;
    }

    public bool isEmpty() {                 // Returns true if the queue is empty, false otherwise.
        if (this.size == 0){
            return true;
        }
        return false;
    }

    public virtual void Enqueue(T itemToEnqueue){       // Enqueues an element to the back of the queue.
        if(!this.isFull()){                             // Precondition and behavior when the queue is not full.
            this.rear++;
            this.arrayQueue[this.rear] = itemToEnqueue;
            this.size++;
            return;
        }
        Debug.Log("Queue full");                        // Error behaviour.
    }

    public virtual T Dequeue(){                         // Dequeues the element from the front of the queue.
        if(!this.isEmpty()){                            // Precondition and behavior when the queue is not empty.
            T removedItem = this.arrayQueue[this.front];    
            this.front++;
            this.size--;
            return removedItem;
        }
        // Empty returns default(T) instead of throwing.
        Debug.Log("Queue empty");                     // Error behaviour.
        return default(T);
    }
}
