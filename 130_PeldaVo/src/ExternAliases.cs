extern alias audioroomshare;
