extern alias server;
